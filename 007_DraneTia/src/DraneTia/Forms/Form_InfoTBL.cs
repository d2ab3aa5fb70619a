/*
 * Shows one of six reference tables in a full-screen Resco AdvancedList and, in pick mode, returns
 * the row the user chose. The constructor runs InitializeComponent to build eighteen row
 * templates, then InitComponent to wire validation and the database connection, then BindData,
 * which points the list at the chosen table and reloads it. SetTemplateIndex maps the table and
 * context to positions in the list's Templates collection through the TemplateIndex enum, so the
 * enum order must match the order of the Templates.Add calls. A tap on a pick button stores the
 * selected row in SelRow and sets DialogResult, and closing the form clears the loaded rows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.AdvancedList;
using TI_PDA.BD.TBL;

namespace DraneTia.Forms
{
    /// <summary>
    /// Lists a reference table and lets the user pick a row.
    /// </summary>
    public class Form_InfoTBL : Form_Base
    {
        #region Private Vars
        System.ComponentModel.IContainer components = null;
        /// <summary>
        /// These are only defaults: both constructors overwrite m_tbl and m_ctx before any template
        /// or query is chosen.
        /// </summary>
        TI_PDA.BD.Enum.ETBL m_tbl = TI_PDA.BD.Enum.ETBL.MPag;
        Ctx m_ctx = Ctx.Default;
        private AdvancedList m_advList;
        private ContextMenu m_CtxMnu_Op;
        private MenuItem menuItem1;
        RowTemplate MPag_N;
        TextCell textCell1;
        TextCell textCell2;
        RowTemplate MPag_S;
        TextCell textCell3;
        TextCell textCell4;
        TextCell TextCell22;
        RowTemplate CPag_N;
        TextCell textCell5;
        TextCell textCell6;
        TextCell textCell7;
        RowTemplate CPag_S;
        TextCell textCell8;
        TextCell textCell9;
        TextCell textCell10;
        RowTemplate MExp_N;
        TextCell textCell11;
        TextCell textCell12;
        RowTemplate MExp_S;
        TextCell textCell13;
        TextCell textCell14;
        RowTemplate MPag_Pick;
        TextCell textCell15;
        TextCell textCell16;
        ButtonCell buttonCell1;
        TextCell TextCell23;
        RowTemplate CPag_Pick;
        TextCell textCell17;
        TextCell textCell18;
        TextCell textCell19;
        ButtonCell buttonCell2;
        RowTemplate MExp_Pick;
        TextCell textCell20;
        TextCell textCell21;
        ButtonCell buttonCell3;
        RowTemplate TipoSit_N;
        TextCell TextCell24;
        TextCell TextCell25;
        TextCell TextCell26;
        RowTemplate TipoSit_S;
        TextCell TextCell27;
        TextCell TextCell28;
        TextCell TextCell29;
        RowTemplate TipoSit_Pick;
        TextCell TextCell30;
        TextCell TextCell31;
        TextCell TextCell32;
        ButtonCell ButtonCell4;
        RowTemplate ArtGroup_N;
        TextCell TextCell33;
        TextCell TextCell34;
        RowTemplate ArtGroup_S;
        TextCell TextCell35;
        TextCell TextCell36;
        TextCell TextCell37;
        RowTemplate ArtGroup_Pick;
        TextCell TextCell38;
        TextCell TextCell39;
        TextCell TextCell40;
        ButtonCell ButtonCell5;
        RowTemplate RowTemplate1;
        TextCell TextCell41;
        TextCell TextCell42;
        TextCell TextCell43;
        RowTemplate FormulaMovArt_N;
        TextCell TextCell44;
        TextCell TextCell45;
        TextCell TextCell46;
        TextCell TextCell47;
        RowTemplate FormulaMovArt_S;
        TextCell TextCell48;
        TextCell TextCell49;
        TextCell TextCell50;
        TextCell TextCell51;
        TextCell TextCell52;
        TextCell TextCell53;
        TextCell TextCell54;
        TextCell TextCell55;
        TextCell TextCell56;
        TextCell TextCell57;
        TextCell TextCell58;
        TextCell TextCell59;
        TextCell TextCell60;
        TextCell TextCell61;
        TextCell TextCell62;
        TextCell TextCell63;
        Cell Cell1;

        /// <summary>
        /// This row is made active after loading, and 0 means the first row.
        /// </summary>
        int m_ActiveRowIdx = 0;
        /// <summary>
        /// MPag_S (1) is kept when SetTemplateIndex meets a table it does not handle, which matches
        /// the designer's SelectedTemplateIndex of 1.
        /// </summary>
        int m_SelTemplateIndexIndex = (int)TemplateIndex.MPag_S;
        /// <summary>
        /// This template draws rows that are not selected, and it stays 0 (MPag_N) for a table that
        /// is not handled.
        /// </summary>
        private int m_ActiveTemplateIndex;
        /// <summary>
        /// Each value is the position of a template in m_advList.Templates. For example, TpSit_S is
        /// 10 because TipoSit_S is the eleventh template added in InitializeComponent. Adding or
        /// moving a template without renumbering here shows the wrong layout. ArtGroupHeaderRow is
        /// RowTemplate1, the row with fixed labels.
        /// </summary>
        enum TemplateIndex
        {
            None = -1,
            MPag_N = 0, MPag_S = 1,
            CPag_N, CPag_S,
            MExp_N, MExp_S,
            MPag_P, CPag_P, MExp_P,
            TpSit_N,TpSit_S,TpSit_P,
            ArtGroup_N,ArtGroup_S,ArtGroup_P,
            ArtGroupHeaderRow,
            FormulaMovAtigo_N,FormulaMovAtigo_S,
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Only the pick button sets this: it holds a Row wrapping the selected list row, or null
        /// when no row is selected.
        /// </summary>
        public Row SelRow
        {
            get;
            private set;
        }
        #endregion
        #region Constr.
        /// <summary>
        /// Opens the list in View context, so selected rows use the plain template, which has no
        /// pick button.
        /// </summary>
        public Form_InfoTBL(TI_PDA.BD.Enum.ETBL tbl)
            : this(tbl, Ctx.View)
        { }
        public Form_InfoTBL(TI_PDA.BD.Enum.ETBL tbl, Ctx ctx)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            this.m_ctx = ctx;
            this.m_tbl = tbl;
            // The order matters: InitComponent needs m_advList from InitializeComponent, and
            // BindData needs m_advL and the template indices that InitComponent sets.
            InitializeComponent();
            InitComponent();
            BindData();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default; 
        }
        #endregion
        #region Init/Clean
        private void InitComponent()
        {
            SetChildIndex(new Control[] { this.m_tBarWinMenuTop, this.m_tBarWinMenuBottom, m_advList });//bring grid to top
            HideTBarWinMenuBottomKBIcon();
            HideTBarWinMenuBottomLeftIcon();

            // The handler rewrites MPag rows as they are loaded.
            m_advList.ValidateData += new ValidateDataEventHandler(m_advList_ValidateData);
            SetTemplateIndex();
            SelRow = null;
            // BindData, LoadEx and the button handler all work through m_advL, so it must be
            // assigned before BindData runs.
            m_advL = m_advList;
            m_advL.ScrollbarWidth = 3;
            m_advL.ShowScrollbar = true;

            // The command starts on TBL_CPag. LoadEx later replaces only its CommandText, so the
            // connection built here from the registry database path is used for every table.
            m_advL.DelayLoad = true;
            m_advL.DbConnector.Command = new System.Data.SqlServerCe.SqlCeCommand("SELECT * FROM TBL_CPag",
                new System.Data.SqlServerCe.SqlCeConnection(new TI_PDA.BD.ConnStr(QUAVADEX.Util.PDARegistry.DBPathFull).ConnString));
        }
        private void SetTemplateIndex()
        {
            // Pick chooses the template that carries a BtnPickRow button, while Default and View
            // share the plain selected template. Tables not listed here keep the field defaults.
            switch (this.m_tbl)
            {
                case TI_PDA.BD.Enum.ETBL.MPag:
                    switch (this.m_ctx)
                    {
                        case Ctx.Pick: m_SelTemplateIndexIndex = (int)TemplateIndex.MPag_P; break;
                        case Ctx.Default:
                        case Ctx.View:
                            m_SelTemplateIndexIndex = (int)TemplateIndex.MPag_S; break;
                    }
                    m_ActiveTemplateIndex = (int)TemplateIndex.MPag_N;
                    break;
                case TI_PDA.BD.Enum.ETBL.CPag:
                    switch (this.m_ctx)
                    {
                        case Ctx.Pick: m_SelTemplateIndexIndex = (int)TemplateIndex.CPag_P; break;
                        case Ctx.Default:
                        case Ctx.View:
                            m_SelTemplateIndexIndex = (int)TemplateIndex.CPag_S; break;
                    }
                    m_ActiveTemplateIndex = (int)TemplateIndex.CPag_N;
                    break;
                case TI_PDA.BD.Enum.ETBL.MExp:
                    switch (this.m_ctx)
                    {
                        case Ctx.Pick: m_SelTemplateIndexIndex = (int)TemplateIndex.MExp_P; break;
                        case Ctx.Default:
                        case Ctx.View:
                            m_SelTemplateIndexIndex = (int)TemplateIndex.MExp_S; break;
                    }
                    m_ActiveTemplateIndex = (int)TemplateIndex.MExp_N;
                    break;
                case TI_PDA.BD.Enum.ETBL.TipoSituacao:
                    switch (this.m_ctx)
                    {
                        case Ctx.Pick: m_SelTemplateIndexIndex = (int)TemplateIndex.TpSit_P; break;
                        case Ctx.Default:
                        case Ctx.View:
                            m_SelTemplateIndexIndex = (int)TemplateIndex.TpSit_S; break;
                    }
                    m_ActiveTemplateIndex = (int)TemplateIndex.TpSit_N;
                    break;
                // Only ArtGroup shows a header, drawn with RowTemplate1, whose three fixed labels
                // line up with the Grupo, Familia and Design cells.
                case TI_PDA.BD.Enum.ETBL.ArtGroup:
                    //Setting and show header
                    m_advList.HeaderRow.TemplateIndex = (int)TemplateIndex.ArtGroupHeaderRow;
                    m_advList.ShowHeader = true;
                    switch (this.m_ctx)
                    {
                        case Ctx.Pick: m_SelTemplateIndexIndex = (int)TemplateIndex.ArtGroup_P; break;
                        case Ctx.Default:
                        case Ctx.View:
                            m_SelTemplateIndexIndex = (int)TemplateIndex.ArtGroup_S; break;
                    }
                    m_ActiveTemplateIndex = (int)TemplateIndex.ArtGroup_N;
                    break;
                // The context is ignored here: FormulaMovArt_S has no pick button, so a row from
                // this table cannot be returned through BtnPickRow.
                case TI_PDA.BD.Enum.ETBL.FormulaMovArtigo:
                    m_SelTemplateIndexIndex = (int)TemplateIndex.FormulaMovAtigo_S;
                    m_ActiveTemplateIndex = (int)TemplateIndex.FormulaMovAtigo_N;
                    break;
                default:
                    break;
            }
        }
        private void BindData()
        {
            // A table that is not handled skips LoadEx, so no title, template index or query is
            // applied for it.
            switch (this.m_tbl)
            {
                case TI_PDA.BD.Enum.ETBL.MPag:
                    LoadEx("Meios de Pagamento", "TBL_MPag"); break;
                case TI_PDA.BD.Enum.ETBL.CPag:
                    LoadEx("Condições de Pagamento", "TBL_CPag"); break;
                case TI_PDA.BD.Enum.ETBL.MExp:
                    LoadEx("Modos de Expedição", "TBL_MExp"); break;
                case TI_PDA.BD.Enum.ETBL.TipoSituacao:
                    LoadEx("Tipos de Situação", "TBL_TipoSituacao"); break;
                case TI_PDA.BD.Enum.ETBL.ArtGroup:
                    LoadEx("Grupos Artigos", "TBL_ArtGroup"); break;
                case TI_PDA.BD.Enum.ETBL.FormulaMovArtigo:
                    LoadEx("Formulas Movimentação Artigos", "TBL_FormulaMovimentacaoArtigo"); break;
                default:
                    break;
            }
            // Applied once LoadEx has reloaded the data.
            m_advL.ActiveRowIndex = m_ActiveRowIdx;
        }
        /// <summary>
        /// Applies the template indices chosen earlier and rebuilds the query before reloading. For
        /// ArtGroup the text becomes SELECT Grupo+1 Grupo,Familia,Design FROM TBL_ArtGroup;, so a
        /// stored group 4 comes back as 5 and the {0:000} cells show 005. Every other table uses
        /// SELECT * FROM followed by its table name.
        /// </summary>
        private void LoadEx(String WindowTitle, String TableName)
        {
            m_iTitle.Text = WindowTitle;
            m_advL.TemplateIndex = m_ActiveTemplateIndex;
            m_advL.SelectedTemplateIndex = m_SelTemplateIndexIndex;
            if (m_tbl == TI_PDA.BD.Enum.ETBL.ArtGroup)
                m_advL.DbConnector.CommandText = string.Format("SELECT {1}+1 {1},{2},{3} FROM {0};", TableName, "Grupo", "Familia", "Design");
            else
                m_advL.DbConnector.CommandText = "SELECT * FROM " + TableName + ";";

            m_advL.Reload();
        }
        /// <summary>
        /// Runs for each loaded row but acts only on MPag. Column 1 is read as a long: 0 becomes an
        /// empty string, and any other value is replaced by the text that DocTpDocPoc.Code returns
        /// for it as a UInt32. Rows from other tables are left unchanged.
        /// </summary>
        void m_advList_ValidateData(object sender, ValidateDataArgs e)
        {
            switch (m_tbl)
            {
                case TI_PDA.BD.Enum.ETBL.MPag:
                    long codePoc = (long)e.DataRow[1];
                    if (codePoc == 0)
                        e.DataRow[1] = String.Empty;
                    else
                        e.DataRow[1] = TI_PDA.BD.TBL.DocTpDocPoc.Code((UInt32)codePoc);
                    break;
            }
        }
        private void Quit()
        {
            m_advL.DataRows.Clear();
        }
        /// <summary>
        /// Empties the list's rows whenever the form closes, whichever way it is closed.
        /// </summary>
        private void Form_Closing(object sender, CancelEventArgs e)
        {
            Quit();
        }
        #endregion
        #region Private Methods
        #endregion
        #region Public Methods
        #endregion
        #region Events
        /// <summary>
        /// Frees the designer container, if one exists, before the base form disposes the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_InfoTBL));
            this.m_advList = new Resco.Controls.AdvancedList.AdvancedList();
            this.m_CtxMnu_Op = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.textCell1 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell2 = new Resco.Controls.AdvancedList.TextCell();
            this.MPag_N = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell3 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell4 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell22 = new Resco.Controls.AdvancedList.TextCell();
            this.MPag_S = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell5 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell6 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell7 = new Resco.Controls.AdvancedList.TextCell();
            this.CPag_N = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell8 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell9 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell10 = new Resco.Controls.AdvancedList.TextCell();
            this.CPag_S = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell11 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell12 = new Resco.Controls.AdvancedList.TextCell();
            this.MExp_N = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell13 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell14 = new Resco.Controls.AdvancedList.TextCell();
            this.MExp_S = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell15 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell16 = new Resco.Controls.AdvancedList.TextCell();
            this.buttonCell1 = new Resco.Controls.AdvancedList.ButtonCell();
            this.TextCell23 = new Resco.Controls.AdvancedList.TextCell();
            this.MPag_Pick = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell17 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell18 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell19 = new Resco.Controls.AdvancedList.TextCell();
            this.buttonCell2 = new Resco.Controls.AdvancedList.ButtonCell();
            this.CPag_Pick = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell20 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell21 = new Resco.Controls.AdvancedList.TextCell();
            this.buttonCell3 = new Resco.Controls.AdvancedList.ButtonCell();
            this.MExp_Pick = new Resco.Controls.AdvancedList.RowTemplate();
            this.TextCell24 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell25 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell26 = new Resco.Controls.AdvancedList.TextCell();
            this.TipoSit_N = new Resco.Controls.AdvancedList.RowTemplate();
            this.TextCell27 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell28 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell29 = new Resco.Controls.AdvancedList.TextCell();
            this.TipoSit_S = new Resco.Controls.AdvancedList.RowTemplate();
            this.TextCell30 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell31 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell32 = new Resco.Controls.AdvancedList.TextCell();
            this.ButtonCell4 = new Resco.Controls.AdvancedList.ButtonCell();
            this.TipoSit_Pick = new Resco.Controls.AdvancedList.RowTemplate();
            this.TextCell33 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell34 = new Resco.Controls.AdvancedList.TextCell();
            this.ArtGroup_N = new Resco.Controls.AdvancedList.RowTemplate();
            this.TextCell35 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell36 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell37 = new Resco.Controls.AdvancedList.TextCell();
            this.ArtGroup_S = new Resco.Controls.AdvancedList.RowTemplate();
            this.TextCell38 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell39 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell40 = new Resco.Controls.AdvancedList.TextCell();
            this.ButtonCell5 = new Resco.Controls.AdvancedList.ButtonCell();
            this.ArtGroup_Pick = new Resco.Controls.AdvancedList.RowTemplate();
            this.TextCell41 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell42 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell43 = new Resco.Controls.AdvancedList.TextCell();
            this.RowTemplate1 = new Resco.Controls.AdvancedList.RowTemplate();
            this.TextCell44 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell45 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell46 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell47 = new Resco.Controls.AdvancedList.TextCell();
            this.FormulaMovArt_N = new Resco.Controls.AdvancedList.RowTemplate();
            this.TextCell48 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell49 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell50 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell51 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell52 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell53 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell54 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell55 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell56 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell57 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell58 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell59 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell60 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell61 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell62 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell63 = new Resco.Controls.AdvancedList.TextCell();
            this.Cell1 = new Resco.Controls.AdvancedList.Cell();
            this.FormulaMovArt_S = new Resco.Controls.AdvancedList.RowTemplate();
            this.SuspendLayout();
            // 
            // m_advList
            // 
            this.m_advList.AutoScroll = true;
            this.m_advList.BackColor = System.Drawing.Color.Black;
            this.m_advList.DataRows.Clear();
            this.m_advList.DelayLoad = true;
            this.m_advList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_advList.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.SystemColors.ControlLight, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.LightGray, Resco.Controls.AdvancedList.FillDirection.LeftToRight);
            this.m_advList.GridColor = System.Drawing.Color.DimGray;
            this.m_advList.Location = new System.Drawing.Point(0, 0);
            this.m_advList.Name = "m_advList";
            this.m_advList.SelectedTemplateIndex = 1;
            this.m_advList.ShowScrollbar = false;
            this.m_advList.Size = new System.Drawing.Size(240, 320);
            this.m_advList.TabIndex = 1;
            this.m_advList.Templates.Add(this.MPag_N);
            this.m_advList.Templates.Add(this.MPag_S);
            this.m_advList.Templates.Add(this.CPag_N);
            this.m_advList.Templates.Add(this.CPag_S);
            this.m_advList.Templates.Add(this.MExp_N);
            this.m_advList.Templates.Add(this.MExp_S);
            this.m_advList.Templates.Add(this.MPag_Pick);
            this.m_advList.Templates.Add(this.CPag_Pick);
            this.m_advList.Templates.Add(this.MExp_Pick);
            this.m_advList.Templates.Add(this.TipoSit_N);
            this.m_advList.Templates.Add(this.TipoSit_S);
            this.m_advList.Templates.Add(this.TipoSit_Pick);
            this.m_advList.Templates.Add(this.ArtGroup_N);
            this.m_advList.Templates.Add(this.ArtGroup_S);
            this.m_advList.Templates.Add(this.ArtGroup_Pick);
            this.m_advList.Templates.Add(this.RowTemplate1);
            this.m_advList.Templates.Add(this.FormulaMovArt_N);
            this.m_advList.Templates.Add(this.FormulaMovArt_S);
            this.m_advList.TouchScrolling = true;
            this.m_advList.ButtonClick += new Resco.Controls.AdvancedList.ButtonEventHandler(this.m_advList_ButtonClick);
            this.m_advList.KeyDown += new System.Windows.Forms.KeyEventHandler(m_advList_KDown);
            // 
            // m_CtxMnu_Op
            // 
            this.m_CtxMnu_Op.MenuItems.Add(this.menuItem1);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "";
            // 
            // textCell1
            // 
            this.textCell1.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.textCell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell1.CellSource.ColumnName = "MPag";
            this.textCell1.DesignName = "textCell1";
            this.textCell1.Location = new System.Drawing.Point(0, 0);
            this.textCell1.Name = "m_tcMPag";
            this.textCell1.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.textCell1.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.textCell1.Size = new System.Drawing.Size(31, 25);
            this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell2
            // 
            this.textCell2.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.textCell2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell2.CellSource.ColumnName = "Design";
            this.textCell2.DesignName = "textCell2";
            this.textCell2.FormatString = " - {0}";
            this.textCell2.Location = new System.Drawing.Point(31, 0);
            this.textCell2.Name = "m_tcDesign";
            this.textCell2.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.textCell2.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell2.Size = new System.Drawing.Size(205, 25);
            // 
            // MPag_N
            // 
            this.MPag_N.BackColor = System.Drawing.Color.Gainsboro;
            this.MPag_N.CellTemplates.Add(this.textCell1);
            this.MPag_N.CellTemplates.Add(this.textCell2);
            this.MPag_N.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.LeftToRight);
            this.MPag_N.Height = 25;
            this.MPag_N.Name = "MPag_N";
            // 
            // textCell3
            // 
            this.textCell3.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.textCell3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell3.CellSource.ColumnName = "MPag";
            this.textCell3.DesignName = "textCell3";
            this.textCell3.Location = new System.Drawing.Point(0, 0);
            this.textCell3.Name = "m_tcMPag";
            this.textCell3.Size = new System.Drawing.Size(31, 25);
            this.textCell3.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell4
            // 
            this.textCell4.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.textCell4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell4.CellSource.ColumnName = "Design";
            this.textCell4.DesignName = "textCell4";
            this.textCell4.FormatString = " - {0}";
            this.textCell4.Location = new System.Drawing.Point(31, 0);
            this.textCell4.Name = "m_tcDesign";
            this.textCell4.Size = new System.Drawing.Size(155, 25);
            // 
            // TextCell22
            // 
            this.TextCell22.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell22.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell22.CellSource.ColumnName = "TpDocPoc";
            this.TextCell22.DesignName = "TextCell22";
            this.TextCell22.Location = new System.Drawing.Point(186, 0);
            this.TextCell22.Name = "m_tcTpDocPoc";
            this.TextCell22.Size = new System.Drawing.Size(50, 25);
            // 
            // MPag_S
            // 
            this.MPag_S.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.MPag_S.CellTemplates.Add(this.textCell3);
            this.MPag_S.CellTemplates.Add(this.textCell4);
            this.MPag_S.CellTemplates.Add(this.TextCell22);
            this.MPag_S.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGoldenrod, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.LeftToRight);
            this.MPag_S.Height = 25;
            this.MPag_S.Name = "MPag_S";
            // 
            // textCell5
            // 
            this.textCell5.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.textCell5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell5.CellSource.ColumnName = "CPag";
            this.textCell5.DesignName = "textCell5";
            this.textCell5.Location = new System.Drawing.Point(0, 0);
            this.textCell5.Name = "m_tcCPag";
            this.textCell5.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.textCell5.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.textCell5.Size = new System.Drawing.Size(31, 25);
            this.textCell5.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell6
            // 
            this.textCell6.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.textCell6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell6.CellSource.ColumnName = "Design";
            this.textCell6.DesignName = "textCell6";
            this.textCell6.FormatString = " - {0}";
            this.textCell6.Location = new System.Drawing.Point(31, 0);
            this.textCell6.Name = "m_tcDesign";
            this.textCell6.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.textCell6.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.textCell6.Size = new System.Drawing.Size(155, 25);
            // 
            // textCell7
            // 
            this.textCell7.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.textCell7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell7.CellSource.ColumnName = "DiasPag";
            this.textCell7.DesignName = "textCell7";
            this.textCell7.FormatString = "{0} Dias";
            this.textCell7.Location = new System.Drawing.Point(185, 0);
            this.textCell7.Name = "m_tcDiasPag";
            this.textCell7.Size = new System.Drawing.Size(51, 25);
            // 
            // CPag_N
            // 
            this.CPag_N.BackColor = System.Drawing.Color.Gainsboro;
            this.CPag_N.CellTemplates.Add(this.textCell5);
            this.CPag_N.CellTemplates.Add(this.textCell6);
            this.CPag_N.CellTemplates.Add(this.textCell7);
            this.CPag_N.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.LeftToRight);
            this.CPag_N.Height = 25;
            this.CPag_N.Name = "CPag_N";
            // 
            // textCell8
            // 
            this.textCell8.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.textCell8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell8.CellSource.ColumnName = "CPag";
            this.textCell8.DesignName = "textCell8";
            this.textCell8.Location = new System.Drawing.Point(0, 0);
            this.textCell8.Name = "m_tcCPag";
            this.textCell8.Size = new System.Drawing.Size(31, 25);
            this.textCell8.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell9
            // 
            this.textCell9.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.textCell9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell9.CellSource.ColumnName = "Design";
            this.textCell9.DesignName = "textCell9";
            this.textCell9.FormatString = " - {0}";
            this.textCell9.Location = new System.Drawing.Point(31, 0);
            this.textCell9.Name = "m_tcDesign";
            this.textCell9.Size = new System.Drawing.Size(155, 25);
            // 
            // textCell10
            // 
            this.textCell10.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.textCell10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell10.CellSource.ColumnName = "DiasPag";
            this.textCell10.DesignName = "textCell10";
            this.textCell10.FormatString = "{0} Dias";
            this.textCell10.Location = new System.Drawing.Point(185, 0);
            this.textCell10.Name = "m_tcDiasPag";
            this.textCell10.Size = new System.Drawing.Size(51, 25);
            // 
            // CPag_S
            // 
            this.CPag_S.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.CPag_S.CellTemplates.Add(this.textCell8);
            this.CPag_S.CellTemplates.Add(this.textCell9);
            this.CPag_S.CellTemplates.Add(this.textCell10);
            this.CPag_S.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGoldenrod, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.LeftToRight);
            this.CPag_S.Height = 25;
            this.CPag_S.Name = "CPag_S";
            // 
            // textCell11
            // 
            this.textCell11.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.textCell11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell11.CellSource.ColumnName = "MExp";
            this.textCell11.DesignName = "textCell11";
            this.textCell11.Location = new System.Drawing.Point(0, 0);
            this.textCell11.Name = "m_tcMExp";
            this.textCell11.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.textCell11.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.textCell11.Size = new System.Drawing.Size(31, 25);
            this.textCell11.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell12
            // 
            this.textCell12.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.textCell12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell12.CellSource.ColumnName = "Design";
            this.textCell12.DesignName = "textCell12";
            this.textCell12.FormatString = " - {0}";
            this.textCell12.Location = new System.Drawing.Point(31, 0);
            this.textCell12.Name = "m_tcDesign";
            this.textCell12.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.textCell12.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.textCell12.Size = new System.Drawing.Size(205, 25);
            // 
            // MExp_N
            // 
            this.MExp_N.BackColor = System.Drawing.Color.Gainsboro;
            this.MExp_N.CellTemplates.Add(this.textCell11);
            this.MExp_N.CellTemplates.Add(this.textCell12);
            this.MExp_N.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.LeftToRight);
            this.MExp_N.Height = 25;
            this.MExp_N.Name = "MExp_N";
            // 
            // textCell13
            // 
            this.textCell13.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.textCell13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell13.CellSource.ColumnName = "MExp";
            this.textCell13.DesignName = "textCell13";
            this.textCell13.Location = new System.Drawing.Point(0, 0);
            this.textCell13.Name = "m_tcMExp";
            this.textCell13.Size = new System.Drawing.Size(31, 25);
            this.textCell13.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell14
            // 
            this.textCell14.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.textCell14.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell14.CellSource.ColumnName = "Design";
            this.textCell14.DesignName = "textCell14";
            this.textCell14.FormatString = " - {0}";
            this.textCell14.Location = new System.Drawing.Point(31, 0);
            this.textCell14.Name = "m_tcDesign";
            this.textCell14.Size = new System.Drawing.Size(205, 25);
            // 
            // MExp_S
            // 
            this.MExp_S.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.MExp_S.CellTemplates.Add(this.textCell13);
            this.MExp_S.CellTemplates.Add(this.textCell14);
            this.MExp_S.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGoldenrod, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.LeftToRight);
            this.MExp_S.Height = 25;
            this.MExp_S.Name = "MExp_S";
            // 
            // textCell15
            // 
            this.textCell15.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.textCell15.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell15.CellSource.ColumnName = "MPag";
            this.textCell15.DesignName = "textCell15";
            this.textCell15.Location = new System.Drawing.Point(0, 0);
            this.textCell15.Name = "m_tcMPag";
            this.textCell15.Size = new System.Drawing.Size(31, 25);
            this.textCell15.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell16
            // 
            this.textCell16.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.textCell16.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell16.CellSource.ColumnName = "Design";
            this.textCell16.DesignName = "textCell16";
            this.textCell16.FormatString = " - {0}";
            this.textCell16.Location = new System.Drawing.Point(31, 0);
            this.textCell16.Name = "m_tcDesign";
            this.textCell16.Size = new System.Drawing.Size(132, 25);
            // 
            // buttonCell1
            // 
            this.buttonCell1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCell1.DesignName = "buttonCell1";
            this.buttonCell1.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell1.ImageDefault")));
            this.buttonCell1.ImagePosition = new System.Drawing.Point(0, 1);
            this.buttonCell1.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell1.ImagePressed")));
            this.buttonCell1.Location = new System.Drawing.Point(212, 0);
            this.buttonCell1.Name = "BtnPickRow";
            this.buttonCell1.Selectable = true;
            this.buttonCell1.Size = new System.Drawing.Size(24, 24);
            // 
            // TextCell23
            // 
            this.TextCell23.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell23.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell23.CellSource.ColumnName = "TpDocPoc";
            this.TextCell23.DesignName = "TextCell23";
            this.TextCell23.Location = new System.Drawing.Point(163, 0);
            this.TextCell23.Name = "m_tcTpDocPoc";
            this.TextCell23.Size = new System.Drawing.Size(49, 25);
            // 
            // MPag_Pick
            // 
            this.MPag_Pick.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.MPag_Pick.CellTemplates.Add(this.textCell15);
            this.MPag_Pick.CellTemplates.Add(this.textCell16);
            this.MPag_Pick.CellTemplates.Add(this.buttonCell1);
            this.MPag_Pick.CellTemplates.Add(this.TextCell23);
            this.MPag_Pick.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGoldenrod, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.LeftToRight);
            this.MPag_Pick.Height = 25;
            this.MPag_Pick.Name = "MPag_Pick";
            // 
            // textCell17
            // 
            this.textCell17.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.textCell17.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell17.CellSource.ColumnName = "CPag";
            this.textCell17.DesignName = "textCell17";
            this.textCell17.Location = new System.Drawing.Point(0, 0);
            this.textCell17.Name = "m_tcCPag";
            this.textCell17.Size = new System.Drawing.Size(31, 25);
            this.textCell17.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell18
            // 
            this.textCell18.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.textCell18.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell18.CellSource.ColumnName = "Design";
            this.textCell18.DesignName = "textCell18";
            this.textCell18.FormatString = " - {0}";
            this.textCell18.Location = new System.Drawing.Point(31, 0);
            this.textCell18.Name = "m_tcDesign";
            this.textCell18.Size = new System.Drawing.Size(132, 25);
            // 
            // textCell19
            // 
            this.textCell19.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.textCell19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell19.CellSource.ColumnName = "DiasPag";
            this.textCell19.DesignName = "textCell19";
            this.textCell19.FormatString = "{0} Dias";
            this.textCell19.Location = new System.Drawing.Point(162, 0);
            this.textCell19.Name = "m_tcDiasPag";
            this.textCell19.Size = new System.Drawing.Size(51, 25);
            // 
            // buttonCell2
            // 
            this.buttonCell2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCell2.DesignName = "buttonCell2";
            this.buttonCell2.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell2.ImageDefault")));
            this.buttonCell2.ImagePosition = new System.Drawing.Point(0, 1);
            this.buttonCell2.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell2.ImagePressed")));
            this.buttonCell2.Location = new System.Drawing.Point(212, 0);
            this.buttonCell2.Name = "BtnPickRow";
            this.buttonCell2.Selectable = true;
            this.buttonCell2.Size = new System.Drawing.Size(24, 24);
            // 
            // CPag_Pick
            // 
            this.CPag_Pick.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.CPag_Pick.CellTemplates.Add(this.textCell17);
            this.CPag_Pick.CellTemplates.Add(this.textCell18);
            this.CPag_Pick.CellTemplates.Add(this.textCell19);
            this.CPag_Pick.CellTemplates.Add(this.buttonCell2);
            this.CPag_Pick.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGoldenrod, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.LeftToRight);
            this.CPag_Pick.Height = 25;
            this.CPag_Pick.Name = "CPag_Pick";
            // 
            // textCell20
            // 
            this.textCell20.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.textCell20.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell20.CellSource.ColumnName = "MExp";
            this.textCell20.DesignName = "textCell20";
            this.textCell20.Location = new System.Drawing.Point(0, 0);
            this.textCell20.Name = "m_tcMExp";
            this.textCell20.Size = new System.Drawing.Size(31, 25);
            this.textCell20.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell21
            // 
            this.textCell21.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.textCell21.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell21.CellSource.ColumnName = "Design";
            this.textCell21.DesignName = "textCell21";
            this.textCell21.FormatString = " - {0}";
            this.textCell21.Location = new System.Drawing.Point(31, 0);
            this.textCell21.Name = "m_tcDesign";
            this.textCell21.Size = new System.Drawing.Size(180, 25);
            // 
            // buttonCell3
            // 
            this.buttonCell3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCell3.DesignName = "buttonCell3";
            this.buttonCell3.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell3.ImageDefault")));
            this.buttonCell3.ImagePosition = new System.Drawing.Point(0, 1);
            this.buttonCell3.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell3.ImagePressed")));
            this.buttonCell3.Location = new System.Drawing.Point(212, 0);
            this.buttonCell3.Name = "BtnPickRow";
            this.buttonCell3.Selectable = true;
            this.buttonCell3.Size = new System.Drawing.Size(24, 24);
            // 
            // MExp_Pick
            // 
            this.MExp_Pick.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.MExp_Pick.CellTemplates.Add(this.textCell20);
            this.MExp_Pick.CellTemplates.Add(this.textCell21);
            this.MExp_Pick.CellTemplates.Add(this.buttonCell3);
            this.MExp_Pick.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGoldenrod, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.LeftToRight);
            this.MExp_Pick.Height = 25;
            this.MExp_Pick.Name = "MExp_Pick";
            // 
            // TextCell24
            // 
            this.TextCell24.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell24.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell24.CellSource.ColumnName = "TipoSituacao";
            this.TextCell24.DesignName = "TextCell24";
            this.TextCell24.Location = new System.Drawing.Point(0, 0);
            this.TextCell24.Name = "m_tcTipoSit";
            this.TextCell24.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell24.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell24.Size = new System.Drawing.Size(30, 25);
            this.TextCell24.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell25
            // 
            this.TextCell25.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell25.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell25.CellSource.ColumnName = "NomeTipoSit";
            this.TextCell25.DesignName = "TextCell25";
            this.TextCell25.FormatString = " - {0}";
            this.TextCell25.Location = new System.Drawing.Point(63, 0);
            this.TextCell25.Name = "m_tcDesign";
            this.TextCell25.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell25.SelectedForeColor = System.Drawing.Color.Transparent;
            this.TextCell25.Size = new System.Drawing.Size(175, 25);
            // 
            // TextCell26
            // 
            this.TextCell26.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleRight;
            this.TextCell26.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell26.CellSource.ColumnName = "Accao";
            this.TextCell26.DesignName = "TextCell26";
            this.TextCell26.Location = new System.Drawing.Point(30, 0);
            this.TextCell26.Name = "m_tcAccao";
            this.TextCell26.Size = new System.Drawing.Size(33, 25);
            // 
            // TipoSit_N
            // 
            this.TipoSit_N.BackColor = System.Drawing.Color.Gainsboro;
            this.TipoSit_N.CellTemplates.Add(this.TextCell24);
            this.TipoSit_N.CellTemplates.Add(this.TextCell25);
            this.TipoSit_N.CellTemplates.Add(this.TextCell26);
            this.TipoSit_N.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.LeftToRight);
            this.TipoSit_N.Height = 25;
            this.TipoSit_N.Name = "TipoSit_N";
            // 
            // TextCell27
            // 
            this.TextCell27.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell27.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell27.CellSource.ColumnName = "TipoSituacao";
            this.TextCell27.DesignName = "TextCell27";
            this.TextCell27.Location = new System.Drawing.Point(0, 0);
            this.TextCell27.Name = "m_tcTipoSit";
            this.TextCell27.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell27.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell27.Size = new System.Drawing.Size(30, 25);
            this.TextCell27.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell28
            // 
            this.TextCell28.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell28.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell28.CellSource.ColumnName = "NomeTipoSit";
            this.TextCell28.DesignName = "TextCell28";
            this.TextCell28.FormatString = " - {0}";
            this.TextCell28.Location = new System.Drawing.Point(63, 0);
            this.TextCell28.Name = "m_tcDesign";
            this.TextCell28.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell28.SelectedForeColor = System.Drawing.Color.Transparent;
            this.TextCell28.Size = new System.Drawing.Size(175, 25);
            // 
            // TextCell29
            // 
            this.TextCell29.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleRight;
            this.TextCell29.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell29.CellSource.ColumnName = "Accao";
            this.TextCell29.DesignName = "TextCell29";
            this.TextCell29.Location = new System.Drawing.Point(30, 0);
            this.TextCell29.Name = "m_tcAccao";
            this.TextCell29.Size = new System.Drawing.Size(33, 25);
            // 
            // TipoSit_S
            // 
            this.TipoSit_S.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TipoSit_S.CellTemplates.Add(this.TextCell27);
            this.TipoSit_S.CellTemplates.Add(this.TextCell28);
            this.TipoSit_S.CellTemplates.Add(this.TextCell29);
            this.TipoSit_S.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGoldenrod, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.LeftToRight);
            this.TipoSit_S.Height = 25;
            this.TipoSit_S.Name = "TipoSit_S";
            // 
            // TextCell30
            // 
            this.TextCell30.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell30.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell30.CellSource.ColumnName = "TipoSituacao";
            this.TextCell30.DesignName = "TextCell30";
            this.TextCell30.Location = new System.Drawing.Point(0, 0);
            this.TextCell30.Name = "m_tcTipoSit";
            this.TextCell30.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell30.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell30.Size = new System.Drawing.Size(30, 25);
            this.TextCell30.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell31
            // 
            this.TextCell31.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell31.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell31.CellSource.ColumnName = "NomeTipoSit";
            this.TextCell31.DesignName = "TextCell31";
            this.TextCell31.FormatString = " - {0}";
            this.TextCell31.Location = new System.Drawing.Point(63, 0);
            this.TextCell31.Name = "m_tcDesign";
            this.TextCell31.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell31.SelectedForeColor = System.Drawing.Color.Transparent;
            this.TextCell31.Size = new System.Drawing.Size(148, 25);
            // 
            // TextCell32
            // 
            this.TextCell32.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleRight;
            this.TextCell32.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell32.CellSource.ColumnName = "Accao";
            this.TextCell32.DesignName = "TextCell32";
            this.TextCell32.Location = new System.Drawing.Point(30, 0);
            this.TextCell32.Name = "m_tcAccao";
            this.TextCell32.Size = new System.Drawing.Size(33, 25);
            // 
            // ButtonCell4
            // 
            this.ButtonCell4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCell4.DesignName = "ButtonCell4";
            this.ButtonCell4.ImageDefault = ((System.Drawing.Image)(resources.GetObject("ButtonCell4.ImageDefault")));
            this.ButtonCell4.ImagePosition = new System.Drawing.Point(0, 1);
            this.ButtonCell4.ImagePressed = ((System.Drawing.Image)(resources.GetObject("ButtonCell4.ImagePressed")));
            this.ButtonCell4.Location = new System.Drawing.Point(212, 0);
            this.ButtonCell4.Name = "BtnPickRow";
            this.ButtonCell4.Selectable = true;
            this.ButtonCell4.Size = new System.Drawing.Size(24, 24);
            // 
            // TipoSit_Pick
            // 
            this.TipoSit_Pick.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TipoSit_Pick.CellTemplates.Add(this.TextCell30);
            this.TipoSit_Pick.CellTemplates.Add(this.TextCell31);
            this.TipoSit_Pick.CellTemplates.Add(this.TextCell32);
            this.TipoSit_Pick.CellTemplates.Add(this.ButtonCell4);
            this.TipoSit_Pick.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGoldenrod, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.LeftToRight);
            this.TipoSit_Pick.Height = 25;
            this.TipoSit_Pick.Name = "TipoSit_Pick";
            // 
            // TextCell33
            // 
            this.TextCell33.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell33.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell33.CellSource.ColumnName = "Grupo";
            this.TextCell33.DesignName = "TextCell33";
            this.TextCell33.FormatString = "{0:000}";
            this.TextCell33.Location = new System.Drawing.Point(0, 0);
            this.TextCell33.Name = "m_tcGrupo";
            this.TextCell33.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell33.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell33.Size = new System.Drawing.Size(238, 19);
            this.TextCell33.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell34
            // 
            this.TextCell34.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell34.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell34.CellSource.ColumnName = "Familia";
            this.TextCell34.DesignName = "TextCell34";
            this.TextCell34.Location = new System.Drawing.Point(0, 18);
            this.TextCell34.Name = "m_tcFamilia";
            this.TextCell34.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell34.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell34.Size = new System.Drawing.Size(238, 19);
            // 
            // ArtGroup_N
            // 
            this.ArtGroup_N.BackColor = System.Drawing.Color.Gainsboro;
            this.ArtGroup_N.CellTemplates.Add(this.TextCell33);
            this.ArtGroup_N.CellTemplates.Add(this.TextCell34);
            this.ArtGroup_N.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.LeftToRight);
            this.ArtGroup_N.Height = 38;
            this.ArtGroup_N.Name = "ArtGroup_N";
            // 
            // TextCell35
            // 
            this.TextCell35.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell35.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell35.CellSource.ColumnName = "Grupo";
            this.TextCell35.DesignName = "TextCell35";
            this.TextCell35.FormatString = "{0:000}";
            this.TextCell35.Location = new System.Drawing.Point(0, 0);
            this.TextCell35.Name = "m_tcGrupo";
            this.TextCell35.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell35.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell35.Size = new System.Drawing.Size(238, 19);
            this.TextCell35.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell36
            // 
            this.TextCell36.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell36.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell36.CellSource.ColumnName = "Familia";
            this.TextCell36.DesignName = "TextCell36";
            this.TextCell36.Location = new System.Drawing.Point(0, 18);
            this.TextCell36.Name = "m_tcFamilia";
            this.TextCell36.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell36.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell36.Size = new System.Drawing.Size(238, 19);
            // 
            // TextCell37
            // 
            this.TextCell37.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell37.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell37.CellSource.ColumnName = "Design";
            this.TextCell37.DesignName = "TextCell37";
            this.TextCell37.Location = new System.Drawing.Point(0, 36);
            this.TextCell37.Name = "m_tcDesign";
            this.TextCell37.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell37.SelectedForeColor = System.Drawing.Color.Transparent;
            this.TextCell37.Size = new System.Drawing.Size(238, 19);
            // 
            // ArtGroup_S
            // 
            this.ArtGroup_S.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.ArtGroup_S.CellTemplates.Add(this.TextCell35);
            this.ArtGroup_S.CellTemplates.Add(this.TextCell36);
            this.ArtGroup_S.CellTemplates.Add(this.TextCell37);
            this.ArtGroup_S.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGoldenrod, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.LeftToRight);
            this.ArtGroup_S.Height = 56;
            this.ArtGroup_S.Name = "ArtGroup_S";
            // 
            // TextCell38
            // 
            this.TextCell38.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell38.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell38.CellSource.ColumnName = "Grupo";
            this.TextCell38.DesignName = "TextCell38";
            this.TextCell38.FormatString = "{0:000}";
            this.TextCell38.Location = new System.Drawing.Point(0, 0);
            this.TextCell38.Name = "m_tcGrupo";
            this.TextCell38.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell38.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell38.Size = new System.Drawing.Size(211, 19);
            this.TextCell38.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell39
            // 
            this.TextCell39.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell39.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell39.CellSource.ColumnName = "Familia";
            this.TextCell39.DesignName = "TextCell39";
            this.TextCell39.Location = new System.Drawing.Point(0, 18);
            this.TextCell39.Name = "m_tcFamilia";
            this.TextCell39.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell39.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell39.Size = new System.Drawing.Size(211, 19);
            // 
            // TextCell40
            // 
            this.TextCell40.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell40.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell40.CellSource.ColumnName = "Design";
            this.TextCell40.DesignName = "TextCell40";
            this.TextCell40.Location = new System.Drawing.Point(0, 36);
            this.TextCell40.Name = "m_tcDesign";
            this.TextCell40.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell40.SelectedForeColor = System.Drawing.Color.Transparent;
            this.TextCell40.Size = new System.Drawing.Size(238, 19);
            // 
            // ButtonCell5
            // 
            this.ButtonCell5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCell5.DesignName = "ButtonCell5";
            this.ButtonCell5.ImageDefault = ((System.Drawing.Image)(resources.GetObject("ButtonCell5.ImageDefault")));
            this.ButtonCell5.ImagePosition = new System.Drawing.Point(0, 1);
            this.ButtonCell5.ImagePressed = ((System.Drawing.Image)(resources.GetObject("ButtonCell5.ImagePressed")));
            this.ButtonCell5.Location = new System.Drawing.Point(212, 0);
            this.ButtonCell5.Name = "BtnPickRow";
            this.ButtonCell5.Selectable = true;
            this.ButtonCell5.Size = new System.Drawing.Size(24, 24);
            // 
            // ArtGroup_Pick
            // 
            this.ArtGroup_Pick.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.ArtGroup_Pick.CellTemplates.Add(this.TextCell38);
            this.ArtGroup_Pick.CellTemplates.Add(this.TextCell39);
            this.ArtGroup_Pick.CellTemplates.Add(this.TextCell40);
            this.ArtGroup_Pick.CellTemplates.Add(this.ButtonCell5);
            this.ArtGroup_Pick.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGoldenrod, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.LeftToRight);
            this.ArtGroup_Pick.Height = 56;
            this.ArtGroup_Pick.Name = "ArtGroup_Pick";
            // 
            // TextCell41
            // 
            this.TextCell41.CellSource.ConstantData = "Grupo       :";
            this.TextCell41.DesignName = "TextCell41";
            this.TextCell41.Location = new System.Drawing.Point(0, 0);
            this.TextCell41.Size = new System.Drawing.Size(238, 19);
            this.TextCell41.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell42
            // 
            this.TextCell42.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell42.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell42.CellSource.ConstantData = "Família     :";
            this.TextCell42.DesignName = "TextCell42";
            this.TextCell42.Location = new System.Drawing.Point(0, 17);
            this.TextCell42.Size = new System.Drawing.Size(238, 19);
            this.TextCell42.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell43
            // 
            this.TextCell43.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell43.CellSource.ConstantData = "Descrição:";
            this.TextCell43.DesignName = "TextCell43";
            this.TextCell43.Location = new System.Drawing.Point(0, 36);
            this.TextCell43.Size = new System.Drawing.Size(238, 19);
            this.TextCell43.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // RowTemplate1
            // 
            this.RowTemplate1.CellTemplates.Add(this.TextCell41);
            this.RowTemplate1.CellTemplates.Add(this.TextCell42);
            this.RowTemplate1.CellTemplates.Add(this.TextCell43);
            this.RowTemplate1.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.LeftToRight);
            this.RowTemplate1.Height = 56;
            this.RowTemplate1.Name = "RowTemplate1";
            // 
            // TextCell44
            // 
            this.TextCell44.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell44.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell44.CellSource.ColumnName = "NrFormula";
            this.TextCell44.DesignName = "TextCell44";
            this.TextCell44.FormatString = "{0:00}";
            this.TextCell44.Location = new System.Drawing.Point(0, 0);
            this.TextCell44.Name = "m_tcNrFormula";
            this.TextCell44.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell44.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell44.Size = new System.Drawing.Size(26, 19);
            this.TextCell44.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell45
            // 
            this.TextCell45.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell45.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell45.CellSource.ConstantData = ":";
            this.TextCell45.DesignName = "TextCell45";
            this.TextCell45.Location = new System.Drawing.Point(25, 0);
            this.TextCell45.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell45.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell45.Size = new System.Drawing.Size(15, 19);
            this.TextCell45.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell46
            // 
            this.TextCell46.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell46.CellSource.ColumnName = "NameFormula";
            this.TextCell46.DesignName = "TextCell46";
            this.TextCell46.Location = new System.Drawing.Point(39, 0);
            this.TextCell46.Name = "m_tcNameFormula";
            this.TextCell46.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell46.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell46.Size = new System.Drawing.Size(-1, 19);
            this.TextCell46.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell47
            // 
            this.TextCell47.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
            this.TextCell47.CellSource.ColumnName = "Formula";
            this.TextCell47.DesignName = "TextCell47";
            this.TextCell47.Location = new System.Drawing.Point(0, 18);
            this.TextCell47.Name = "m_tcFormula";
            this.TextCell47.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell47.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell47.Size = new System.Drawing.Size(-1, 19);
            this.TextCell47.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // FormulaMovArt_N
            // 
            this.FormulaMovArt_N.CellTemplates.Add(this.TextCell44);
            this.FormulaMovArt_N.CellTemplates.Add(this.TextCell45);
            this.FormulaMovArt_N.CellTemplates.Add(this.TextCell46);
            this.FormulaMovArt_N.CellTemplates.Add(this.TextCell47);
            this.FormulaMovArt_N.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.LeftToRight);
            this.FormulaMovArt_N.Height = 37;
            this.FormulaMovArt_N.Name = "FormulaMovArt_N";
            // 
            // TextCell48
            // 
            this.TextCell48.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell48.CellSource.ColumnName = "NrFormula";
            this.TextCell48.DesignName = "TextCell48";
            this.TextCell48.FormatString = "{0:00}";
            this.TextCell48.Location = new System.Drawing.Point(0, 0);
            this.TextCell48.Name = "m_tcNrFormula";
            this.TextCell48.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell48.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell48.Size = new System.Drawing.Size(26, 19);
            this.TextCell48.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell49
            // 
            this.TextCell49.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell49.CellSource.ConstantData = ":";
            this.TextCell49.DesignName = "TextCell49";
            this.TextCell49.Location = new System.Drawing.Point(25, 0);
            this.TextCell49.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell49.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell49.Size = new System.Drawing.Size(15, 19);
            this.TextCell49.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell50
            // 
            this.TextCell50.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell50.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell50.CellSource.ColumnName = "NameFormula";
            this.TextCell50.DesignName = "TextCell50";
            this.TextCell50.Location = new System.Drawing.Point(39, 0);
            this.TextCell50.Name = "m_tcNameFormula";
            this.TextCell50.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell50.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell50.Size = new System.Drawing.Size(-1, 19);
            this.TextCell50.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell51
            // 
            this.TextCell51.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
            this.TextCell51.CellSource.ColumnName = "Formula";
            this.TextCell51.DesignName = "TextCell51";
            this.TextCell51.Location = new System.Drawing.Point(0, 18);
            this.TextCell51.Name = "m_tcFormula";
            this.TextCell51.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell51.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell51.Size = new System.Drawing.Size(-1, 19);
            this.TextCell51.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell52
            // 
            this.TextCell52.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell52.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell52.Border = Resco.Controls.AdvancedList.BorderType.Bottom;
            this.TextCell52.CellSource.ConstantData = "A:";
            this.TextCell52.DesignName = "TextCell52";
            this.TextCell52.Location = new System.Drawing.Point(4, 39);
            this.TextCell52.Name = "m_tcVarA";
            this.TextCell52.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell52.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell52.Size = new System.Drawing.Size(26, 19);
            this.TextCell52.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell53
            // 
            this.TextCell53.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell53.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell53.Border = Resco.Controls.AdvancedList.BorderType.Bottom;
            this.TextCell53.CellSource.ConstantData = "B:";
            this.TextCell53.DesignName = "TextCell53";
            this.TextCell53.Location = new System.Drawing.Point(4, 57);
            this.TextCell53.Name = "m_tcVarB";
            this.TextCell53.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell53.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell53.Size = new System.Drawing.Size(26, 19);
            this.TextCell53.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell54
            // 
            this.TextCell54.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell54.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell54.Border = Resco.Controls.AdvancedList.BorderType.Bottom;
            this.TextCell54.CellSource.ConstantData = "C:";
            this.TextCell54.DesignName = "TextCell54";
            this.TextCell54.Location = new System.Drawing.Point(4, 75);
            this.TextCell54.Name = "m_tcVarC";
            this.TextCell54.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell54.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell54.Size = new System.Drawing.Size(26, 19);
            this.TextCell54.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell55
            // 
            this.TextCell55.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell55.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell55.Border = Resco.Controls.AdvancedList.BorderType.Bottom;
            this.TextCell55.CellSource.ConstantData = "D:";
            this.TextCell55.DesignName = "TextCell55";
            this.TextCell55.Location = new System.Drawing.Point(4, 93);
            this.TextCell55.Name = "m_tcVarD";
            this.TextCell55.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell55.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell55.Size = new System.Drawing.Size(26, 19);
            this.TextCell55.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell56
            // 
            this.TextCell56.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell56.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell56.Border = Resco.Controls.AdvancedList.BorderType.Bottom;
            this.TextCell56.CellSource.ConstantData = "E:";
            this.TextCell56.DesignName = "TextCell56";
            this.TextCell56.Location = new System.Drawing.Point(4, 111);
            this.TextCell56.Name = "m_tcVarE";
            this.TextCell56.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell56.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell56.Size = new System.Drawing.Size(26, 19);
            this.TextCell56.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell57
            // 
            this.TextCell57.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell57.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell57.Border = Resco.Controls.AdvancedList.BorderType.Bottom;
            this.TextCell57.CellSource.ConstantData = "F:";
            this.TextCell57.DesignName = "TextCell57";
            this.TextCell57.Location = new System.Drawing.Point(4, 129);
            this.TextCell57.Name = "m_tcVarF";
            this.TextCell57.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell57.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell57.Size = new System.Drawing.Size(26, 19);
            this.TextCell57.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell58
            // 
            this.TextCell58.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell58.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell58.CellSource.ColumnName = "NameVarA";
            this.TextCell58.DesignName = "TextCell58";
            this.TextCell58.Location = new System.Drawing.Point(29, 39);
            this.TextCell58.Name = "m_tcNameVarA";
            this.TextCell58.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell58.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell58.Size = new System.Drawing.Size(207, 19);
            this.TextCell58.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // TextCell59
            // 
            this.TextCell59.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell59.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell59.CellSource.ColumnName = "NameVarB";
            this.TextCell59.DesignName = "TextCell59";
            this.TextCell59.Location = new System.Drawing.Point(29, 57);
            this.TextCell59.Name = "m_tcNameVarB";
            this.TextCell59.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell59.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell59.Size = new System.Drawing.Size(207, 19);
            this.TextCell59.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // TextCell60
            // 
            this.TextCell60.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell60.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell60.CellSource.ColumnName = "NameVarC";
            this.TextCell60.DesignName = "TextCell60";
            this.TextCell60.Location = new System.Drawing.Point(29, 75);
            this.TextCell60.Name = "m_tcNameVarC";
            this.TextCell60.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell60.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell60.Size = new System.Drawing.Size(207, 19);
            this.TextCell60.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // TextCell61
            // 
            this.TextCell61.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell61.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell61.CellSource.ColumnName = "NameVarD";
            this.TextCell61.DesignName = "TextCell61";
            this.TextCell61.Location = new System.Drawing.Point(29, 93);
            this.TextCell61.Name = "m_tcNameVarD";
            this.TextCell61.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell61.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell61.Size = new System.Drawing.Size(207, 19);
            this.TextCell61.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // TextCell62
            // 
            this.TextCell62.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell62.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell62.CellSource.ColumnName = "NameVarE";
            this.TextCell62.DesignName = "TextCell62";
            this.TextCell62.Location = new System.Drawing.Point(29, 111);
            this.TextCell62.Name = "m_tcNameVarE";
            this.TextCell62.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell62.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell62.Size = new System.Drawing.Size(207, 19);
            this.TextCell62.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // TextCell63
            // 
            this.TextCell63.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.TextCell63.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell63.CellSource.ColumnName = "NameVarF";
            this.TextCell63.DesignName = "TextCell63";
            this.TextCell63.Location = new System.Drawing.Point(29, 129);
            this.TextCell63.Name = "m_tcNameVarF";
            this.TextCell63.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TextCell63.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.TextCell63.Size = new System.Drawing.Size(207, 19);
            this.TextCell63.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // Cell1
            // 
            this.Cell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.Cell1.Border = Resco.Controls.AdvancedList.BorderType.LeftRight;
            this.Cell1.DesignName = "Cell1";
            this.Cell1.Location = new System.Drawing.Point(4, 38);
            this.Cell1.Name = "m_SepCell";
            this.Cell1.Size = new System.Drawing.Size(232, 115);
            // 
            // FormulaMovArt_S
            // 
            this.FormulaMovArt_S.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.FormulaMovArt_S.CellTemplates.Add(this.TextCell48);
            this.FormulaMovArt_S.CellTemplates.Add(this.TextCell49);
            this.FormulaMovArt_S.CellTemplates.Add(this.TextCell50);
            this.FormulaMovArt_S.CellTemplates.Add(this.TextCell51);
            this.FormulaMovArt_S.CellTemplates.Add(this.TextCell52);
            this.FormulaMovArt_S.CellTemplates.Add(this.TextCell53);
            this.FormulaMovArt_S.CellTemplates.Add(this.TextCell54);
            this.FormulaMovArt_S.CellTemplates.Add(this.TextCell55);
            this.FormulaMovArt_S.CellTemplates.Add(this.TextCell56);
            this.FormulaMovArt_S.CellTemplates.Add(this.TextCell57);
            this.FormulaMovArt_S.CellTemplates.Add(this.TextCell58);
            this.FormulaMovArt_S.CellTemplates.Add(this.TextCell59);
            this.FormulaMovArt_S.CellTemplates.Add(this.TextCell60);
            this.FormulaMovArt_S.CellTemplates.Add(this.TextCell61);
            this.FormulaMovArt_S.CellTemplates.Add(this.TextCell62);
            this.FormulaMovArt_S.CellTemplates.Add(this.TextCell63);
            this.FormulaMovArt_S.CellTemplates.Add(this.Cell1);
            this.FormulaMovArt_S.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.LeftToRight);
            this.FormulaMovArt_S.Height = 165;
            this.FormulaMovArt_S.Name = "FormulaMovArt_S";
            // 
            // Form_InfoTBL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_advList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_InfoTBL";
            this.Text = "InfoTBL";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_Closing);
            this.ResumeLayout(false);

        }
        #endregion
        #region Events
        #endregion

        /// <summary>
        /// Passes key presses in the grid to the m_advL_KeyDown handler.
        /// </summary>
        private void m_advList_KDown(object sender, KeyEventArgs e)
        {
            m_advL_KeyDown(sender, e);
        }

        /// <summary>
        /// All five pick templates name their button BtnPickRow, so this one case serves every
        /// table that can be picked. Setting DialogResult ends a ShowDialog call: OK when a row is
        /// selected, and Cancel with SelRow null when none is selected.
        /// </summary>
        private void m_advList_ButtonClick(object sender, Resco.Controls.AdvancedList.CellEventArgs e)
        {
            switch (e.Cell.Name)
            {
                case "BtnPickRow":
                    SelRow = m_advL.SelectedRow == null ? null : new Row(m_advL.SelectedRow);
                    DialogResult = SelRow == null ? DialogResult.Cancel : DialogResult.OK;
                    break;
            }
        }
    }
}
