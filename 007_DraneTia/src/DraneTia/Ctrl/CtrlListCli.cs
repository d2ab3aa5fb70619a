/*
 * Lists third parties from the TBL_Terc table of the local SQL Server CE database, narrowed by the
 * saved list chosen in the combo and by the text typed in the filter box, and offers actions on
 * the selected row. Load must run first: it opens m_db, points the AdvancedList's DbConnector at
 * the same database, creates the document helpers, probes for GPS and sets up the Resco keyboard,
 * then fills the list combo whose selection change calls Search. Search writes an SQL string into
 * the DbConnector and reloads the list. Outside Pick context the selected row grows into a
 * template showing the latest documents and the pending balance, with shortcut buttons and a
 * context menu that open other forms. In Pick context the row shows a pick button that raises
 * HndPickRow. Close disposes the shared database and helper objects.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlServerCe;

using TI_PDA.BD;
using TI_PDA.BD.TBL;
using TI_PDA.Util;
using QUAVADEX.Forms;
using TI_PDA.Msg;
using Resco.Controls.AdvancedList;
using System.Collections.Generic;
using Resco.Controls.AdvancedComboBox;
using System.Globalization;
using DraneTia.Forms;
using pt.belsavia.mobile.lib.Util;
using Ctx = QUAVADEX.Forms.Form_Base.Ctx;

namespace DraneTia.Ctrl
{
    /// <summary>
    /// User control with a filter header panel above a docked AdvancedList. All SQL goes through
    /// the m_db connection that Load opens, so Load must be called before any search, row selection
    /// or menu action.
    /// </summary>
    public class CtrlListCli : UserControl
    {
        /// <summary>
        ///                 'Todos    Sel
        ///Nome             Nome      Nome
        ///Morada           Morada    Morada
        ///                 NrCli     NrCli
        ///                 NrFil     NrFil
        /// </summary>
        private enum TemplateIndex : int
        {
            /// <summary>
            /// Used as indexes into m_advList.Templates, so the values must follow the order in
            /// which InitializeComponent adds Normal, Selected and PickRow (0, 1, 2).
            /// </summary>
            None = -1,
            Normal = 0,
            Selected = 1,
            /// <summary>
            /// Takes the implicit value 2, the position at which PickRow is added to the template
            /// collection.
            /// </summary>
            PickRow
        }

        //Controls
        private Resco.Controls.OutlookControls.ImageButton m_BtnSearch;
        private Resco.Controls.AdvancedComboBox.TouchComboBox m_CbListaCli;
        private Resco.Controls.CommonControls.TouchPanel m_MainPanel;
        private Resco.Controls.OutlookControls.ImageButton m_BtnOption;

        /// <summary>
        /// Free-text filter. Pressing Enter runs Search, and getting or losing focus shows or hides
        /// the Resco keyboard.
        /// </summary>
        private Resco.Controls.CommonControls.TouchTextBox m_TbFilter;

        /// <summary>
        /// Grid that loads its rows itself through DbConnector.CommandText, so a search changes the
        /// SQL and calls Reload rather than filling rows by hand.
        /// </summary>
        private Resco.Controls.AdvancedList.AdvancedList m_advList;

        //Context menus
        private System.Windows.Forms.ContextMenu m_CMListOpc;
        /// <summary>
        /// Enabled by OnCMListOpc only when a real saved list is selected in the combo (index above
        /// 0).
        /// </summary>
        private System.Windows.Forms.MenuItem m_CMListOpcManLista;
        private System.Windows.Forms.MenuItem m_CMListOpcCriarCli;

        /// <summary>
        /// Per-row context menu. It is shown only from the "..." button of the Selected template,
        /// and OnCMCli enables its items each time it pops up.
        /// </summary>
        private System.Windows.Forms.ContextMenu m_CMCli;
        private System.Windows.Forms.MenuItem m_CMCliFichaCompleta;
        private System.Windows.Forms.MenuItem m_CMCliCCorrente;
        private System.Windows.Forms.MenuItem m_CMCliDocum;
        private System.Windows.Forms.MenuItem m_CMCliHistoricoDocum;
        private System.Windows.Forms.MenuItem m_CMCliArtVendidos;
        /// <summary>
        /// Separator item (text "-").
        /// </summary>
        private System.Windows.Forms.MenuItem menuItem12;
        private System.Windows.Forms.MenuItem m_CMCliLocalizNoMapa;
        private System.Windows.Forms.MenuItem m_CMCliPercursoAte;
        private System.Windows.Forms.MenuItem menuItem11;
        private System.Windows.Forms.MenuItem m_CMCliAddToLista;
        private System.Windows.Forms.MenuItem menuItem10;
        /// <summary>
        /// Its caption switches between deleting the third party and removing it from the current
        /// list, depending on which combo entry is selected.
        /// </summary>
        private System.Windows.Forms.MenuItem m_CMCliApagarFicha;
        private System.Windows.Forms.MenuItem m_CMCliCCorrenteDoc;
        private System.Windows.Forms.MenuItem m_CMCliCCorrenteAb;

        //Templates
        private RowTemplate Normal;
        //Textos cell
        private TextCell textCell1;
        /// <summary>
        /// Bound to the Morada column and found by the cell name tCMorada.
        /// </summary>
        private TextCell textCell2;
        private TextCell textCell3;

        //Template Selected
        private RowTemplate Selected;
        //Textos cell
        private TextCell textCell4;
        private TextCell textCell5;
        private TextCell textCell6;
        /// <summary>
        /// Cells whose CellSource.ConstantData is set in OnadvListRowSelect. The template is
        /// shared, so whatever was written last shows on whichever row uses the Selected template.
        /// </summary>
        private TextCell SeltCUltFatura;
        private TextCell SeltCValCobranca;
        private TextCell SeltCUltEcomenda;
        //Botoes
        private Cell Cell1;
        /// <summary>
        /// The visibility of this button and the two that follow is set by
        /// ConfigureDocShortcutKeys. OnadvListButtonClick tells them apart by their cell Name
        /// (BtnFatura, BtnEncom, BtnRecibo, BtnMoreOpc), not by the field.
        /// </summary>
        private ButtonCell SelBtnFatura;
        private ButtonCell SelBtnEncom;
        private ButtonCell SelBtnRecibo;
        private ButtonCell SelBtnMoreOpc;
        private TextCell SeltCLblValCobranca;
        private TextCell SeltCLblUltFatura;
        private TextCell SeltCLblUltEcomenda;

        /// <summary>
        /// Template used for the selected row in Pick context. It shows NrCli, NIF, NrFil and
        /// NrFor, and its BtnPick cell raises HndPickRow.
        /// </summary>
        private RowTemplate PickRow;
        private TextCell textCell15;
        private TextCell textCell16;
        private TextCell textCell17;
        private TextCell textCell19;
        private TextCell textCell21;
        private TextCell textCell22;
        private ButtonCell PickBtnPick;
        private TextCell TextCell7;

        /// <summary>
        /// Backing delegate for the HndPickRow event, read by OnPickRow.
        /// </summary>
        private EventHandler<PickTercRowEventArgs> cb;
        
        /// <summary>
        /// Screen context passed to Load. It decides whether the selected row uses the Selected or
        /// the PickRow template.
        /// </summary>
        private Ctx m_ctx = Ctx.Default;

        //Variaveis
        private BD_Base m_db;
        /// <summary>
        /// Header loader that OnadvListRowSelect reuses for both latest-document queries. It is
        /// created in Load and disposed in Close.
        /// </summary>
        private DocHdr m_Doc;
        /// <summary>
        /// Current-account helper. It is created in Load and disposed in Close, but the shown
        /// methods call only its static query builder.
        /// </summary>
        private DocCtaLan m_CC;
        /// <summary>
        /// Loaded in Load on its primary key. OnadvListButtonClick looks up receipt type names in
        /// it to build form titles.
        /// </summary>
        private DocTpDocPoc mDocTpPoc;
        private DocTpDoc mDocTp;

        //GPS Auto PreVenda
        private Resco.Location.GPS.GpsTracking m_gpsTracking;
        /// <summary>
        /// Route service that OnCMCliPercursoAte uses. It stays null unless the GPS device started
        /// in Load.
        /// </summary>
        private Resco.Location.Services.GeoRoute.GeoRoute m_gpsRoute;
        private Resco.Location.GPS.GpsDevice m_gpsDevice;
        /// <summary>
        /// Set in Load from whether gpsapi.dll can be loaded. The map menu items are disabled when
        /// it is false.
        /// </summary>
        private bool hasGpsAPI = false;

        /// <summary>
        /// Ratio of AutoScaleDimensions to 96 dpi. For example, a 192-dpi screen gives 2.0 on each
        /// axis and a 96-dpi screen gives 1.0.
        /// </summary>
        private SizeF m_AutoScaleFactor;

        #region Component Designer generated code

        /// <summary>
        /// Designer component container, disposed with the control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here. The database, document helpers and GPS
            // objects are released by Close, which the owner has to call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the header panel, the list with its three row templates and both context menus.
        /// Cell names such as tCNome, BtnFatura and BtnPick are the keys that SetCellSelection and
        /// OnadvListButtonClick look up.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlListCli));
            this.m_BtnSearch = new Resco.Controls.OutlookControls.ImageButton();
            this.m_CbListaCli = new Resco.Controls.AdvancedComboBox.TouchComboBox();
            this.m_MainPanel = new Resco.Controls.CommonControls.TouchPanel();
            this.m_TbFilter = new Resco.Controls.CommonControls.TouchTextBox();
            this.m_BtnOption = new Resco.Controls.OutlookControls.ImageButton();
            this.m_advList = new Resco.Controls.AdvancedList.AdvancedList();
            this.Normal = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell1 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell2 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell3 = new Resco.Controls.AdvancedList.TextCell();
            this.Selected = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell4 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell5 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell6 = new Resco.Controls.AdvancedList.TextCell();
            this.SeltCUltFatura = new Resco.Controls.AdvancedList.TextCell();
            this.SeltCValCobranca = new Resco.Controls.AdvancedList.TextCell();
            this.SeltCUltEcomenda = new Resco.Controls.AdvancedList.TextCell();
            this.Cell1 = new Resco.Controls.AdvancedList.Cell();
            this.SelBtnFatura = new Resco.Controls.AdvancedList.ButtonCell();
            this.SelBtnEncom = new Resco.Controls.AdvancedList.ButtonCell();
            this.SelBtnRecibo = new Resco.Controls.AdvancedList.ButtonCell();
            this.SelBtnMoreOpc = new Resco.Controls.AdvancedList.ButtonCell();
            this.SeltCLblValCobranca = new Resco.Controls.AdvancedList.TextCell();
            this.SeltCLblUltFatura = new Resco.Controls.AdvancedList.TextCell();
            this.SeltCLblUltEcomenda = new Resco.Controls.AdvancedList.TextCell();
            this.PickRow = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell15 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell16 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell17 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell19 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell21 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell22 = new Resco.Controls.AdvancedList.TextCell();
            this.PickBtnPick = new Resco.Controls.AdvancedList.ButtonCell();
            this.TextCell7 = new Resco.Controls.AdvancedList.TextCell();
            this.m_CMListOpc = new System.Windows.Forms.ContextMenu();
            this.m_CMListOpcManLista = new System.Windows.Forms.MenuItem();
            this.m_CMListOpcCriarCli = new System.Windows.Forms.MenuItem();
            this.m_CMCli = new System.Windows.Forms.ContextMenu();
            this.m_CMCliFichaCompleta = new System.Windows.Forms.MenuItem();
            this.m_CMCliCCorrente = new System.Windows.Forms.MenuItem();
            this.m_CMCliCCorrenteDoc = new System.Windows.Forms.MenuItem();
            this.m_CMCliCCorrenteAb = new System.Windows.Forms.MenuItem();
            this.m_CMCliDocum = new System.Windows.Forms.MenuItem();
            this.m_CMCliHistoricoDocum = new System.Windows.Forms.MenuItem();
            this.m_CMCliArtVendidos = new System.Windows.Forms.MenuItem();
            this.menuItem12 = new System.Windows.Forms.MenuItem();
            this.m_CMCliLocalizNoMapa = new System.Windows.Forms.MenuItem();
            this.m_CMCliPercursoAte = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.m_CMCliAddToLista = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.m_CMCliApagarFicha = new System.Windows.Forms.MenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.m_BtnSearch)).BeginInit();
            this.m_MainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_BtnOption)).BeginInit();
            this.SuspendLayout();
            // 
            // m_BtnSearch
            // 
            this.m_BtnSearch.AutoFocus = true;
            this.m_BtnSearch.BorderColor = System.Drawing.Color.Black;
            this.m_BtnSearch.FocusedBorderColor = System.Drawing.Color.SandyBrown;
            this.m_BtnSearch.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_BtnSearch.ImageDefault")));
            this.m_BtnSearch.ImageVgaDefault = ((System.Drawing.Image)(resources.GetObject("m_BtnSearch.ImageVgaDefault")));
            this.m_BtnSearch.Location = new System.Drawing.Point(133, 6);
            this.m_BtnSearch.Name = "m_BtnSearch";
            this.m_BtnSearch.PressedBackColor = System.Drawing.Color.Black;
            this.m_BtnSearch.PressedBorderColor = System.Drawing.Color.SandyBrown;
            this.m_BtnSearch.PressedForeColor = System.Drawing.Color.White;
            this.m_BtnSearch.Size = new System.Drawing.Size(50, 21);
            this.m_BtnSearch.TabIndex = 2;
            this.m_BtnSearch.Click += new System.EventHandler(this.OnBtnSearchClick);
            // 
            // m_CbListaCli
            // 
            this.m_CbListaCli.BorderCornerSize = 1;
            this.m_CbListaCli.Location = new System.Drawing.Point(9, 3);
            this.m_CbListaCli.Name = "m_CbListaCli";
            this.m_CbListaCli.Size = new System.Drawing.Size(120, 24);
            this.m_CbListaCli.TabIndex = 1;
            // 
            // m_MainPanel
            // 
            this.m_MainPanel.Controls.Add(this.m_TbFilter);
            this.m_MainPanel.Controls.Add(this.m_BtnOption);
            this.m_MainPanel.Controls.Add(this.m_CbListaCli);
            this.m_MainPanel.Controls.Add(this.m_BtnSearch);
            this.m_MainPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_MainPanel.Location = new System.Drawing.Point(0, 0);
            this.m_MainPanel.Name = "m_MainPanel";
            this.m_MainPanel.Size = new System.Drawing.Size(240, 62);
            // 
            // m_TbFilter
            // 
            this.m_TbFilter.Location = new System.Drawing.Point(9, 33);
            this.m_TbFilter.Name = "m_TbFilter";
            this.m_TbFilter.Size = new System.Drawing.Size(222, 24);
            this.m_TbFilter.TabIndex = 4;
            this.m_TbFilter.GotFocus += new System.EventHandler(this.OnTbFilterGotFocus);
            this.m_TbFilter.LostFocus += new System.EventHandler(this.OnTbFilterLostFocus);
            // 
            // m_BtnOption
            // 
            this.m_BtnOption.AutoFocus = true;
            this.m_BtnOption.BorderColor = System.Drawing.Color.Black;
            this.m_BtnOption.FocusedBorderColor = System.Drawing.Color.SandyBrown;
            this.m_BtnOption.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_BtnOption.ImageDefault")));
            this.m_BtnOption.ImageVgaDefault = ((System.Drawing.Image)(resources.GetObject("m_BtnOption.ImageVgaDefault")));
            this.m_BtnOption.Location = new System.Drawing.Point(190, 6);
            this.m_BtnOption.Name = "m_BtnOption";
            this.m_BtnOption.PressedBackColor = System.Drawing.Color.Black;
            this.m_BtnOption.PressedBorderColor = System.Drawing.Color.SandyBrown;
            this.m_BtnOption.PressedForeColor = System.Drawing.Color.White;
            this.m_BtnOption.Size = new System.Drawing.Size(41, 21);
            this.m_BtnOption.TabIndex = 3;
            this.m_BtnOption.Click += new System.EventHandler(this.OnBtnOption);
            // 
            // m_advList
            // 
            this.m_advList.BackColor = System.Drawing.Color.Black;
            this.m_advList.DataRows.Clear();
            this.m_advList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_advList.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.SystemColors.ControlLight, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.LightGray, Resco.Controls.AdvancedList.FillDirection.Vertical);
            this.m_advList.GridColor = System.Drawing.Color.DimGray;
            this.m_advList.Location = new System.Drawing.Point(0, 62);
            this.m_advList.Name = "m_advList";
            this.m_advList.SelectedTemplateIndex = 1;
            this.m_advList.ShowScrollbar = false;
            this.m_advList.Size = new System.Drawing.Size(240, 258);
            this.m_advList.TabIndex = 5;
            this.m_advList.Templates.Add(this.Normal);
            this.m_advList.Templates.Add(this.Selected);
            this.m_advList.Templates.Add(this.PickRow);
            this.m_advList.TouchScrolling = true;
            // 
            // Normal
            // 
            this.Normal.BackColor = System.Drawing.Color.Gainsboro;
            this.Normal.CellTemplates.Add(this.textCell1);
            this.Normal.CellTemplates.Add(this.textCell2);
            this.Normal.CellTemplates.Add(this.textCell3);
            this.Normal.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.Vertical);
            this.Normal.Height = 40;
            this.Normal.Name = "Normal";
            // 
            // textCell1
            // 
            this.textCell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell1.CellSource.ColumnName = "Nome";
            this.textCell1.DesignName = "textCell1";
            this.textCell1.Location = new System.Drawing.Point(4, 4);
            this.textCell1.Name = "tCNome";
            this.textCell1.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.textCell1.SelectedForeColor = System.Drawing.SystemColors.ControlText;
            this.textCell1.Size = new System.Drawing.Size(232, 17);
            this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell2
            // 
            this.textCell2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell2.CellSource.ColumnName = "Morada";
            this.textCell2.DesignName = "textCell2";
            this.textCell2.ForeColor = System.Drawing.Color.Gray;
            this.textCell2.Location = new System.Drawing.Point(4, 20);
            this.textCell2.Name = "tCMorada";
            this.textCell2.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell2.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell2.Size = new System.Drawing.Size(177, 17);
            // 
            // textCell3
            // 
            this.textCell3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell3.CellSource.ColumnName = "Localid";
            this.textCell3.DesignName = "textCell3";
            this.textCell3.ForeColor = System.Drawing.Color.Gray;
            this.textCell3.Location = new System.Drawing.Point(180, 20);
            this.textCell3.Name = "tCLocal";
            this.textCell3.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell3.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell3.Size = new System.Drawing.Size(56, 17);
            // 
            // Selected
            // 
            this.Selected.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.Selected.CellTemplates.Add(this.textCell4);
            this.Selected.CellTemplates.Add(this.textCell5);
            this.Selected.CellTemplates.Add(this.textCell6);
            this.Selected.CellTemplates.Add(this.SeltCUltFatura);
            this.Selected.CellTemplates.Add(this.SeltCValCobranca);
            this.Selected.CellTemplates.Add(this.SeltCUltEcomenda);
            this.Selected.CellTemplates.Add(this.Cell1);
            this.Selected.CellTemplates.Add(this.SelBtnFatura);
            this.Selected.CellTemplates.Add(this.SelBtnEncom);
            this.Selected.CellTemplates.Add(this.SelBtnRecibo);
            this.Selected.CellTemplates.Add(this.SelBtnMoreOpc);
            this.Selected.CellTemplates.Add(this.SeltCLblValCobranca);
            this.Selected.CellTemplates.Add(this.SeltCLblUltFatura);
            this.Selected.CellTemplates.Add(this.SeltCLblUltEcomenda);
            this.Selected.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), Resco.Controls.AdvancedList.FillDirection.Vertical);
            this.Selected.Height = 124;
            this.Selected.Name = "Selected";
            // 
            // textCell4
            // 
            this.textCell4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell4.CellSource.ColumnName = "Nome";
            this.textCell4.DesignName = "textCell4";
            this.textCell4.Location = new System.Drawing.Point(4, 4);
            this.textCell4.Name = "tCNome";
            this.textCell4.Size = new System.Drawing.Size(232, 17);
            this.textCell4.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell5
            // 
            this.textCell5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell5.CellSource.ColumnName = "Morada";
            this.textCell5.DesignName = "textCell5";
            this.textCell5.Location = new System.Drawing.Point(4, 20);
            this.textCell5.Name = "tCMorada";
            this.textCell5.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell5.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell5.Size = new System.Drawing.Size(177, 17);
            // 
            // textCell6
            // 
            this.textCell6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell6.CellSource.ColumnName = "Localid";
            this.textCell6.DesignName = "textCell6";
            this.textCell6.Location = new System.Drawing.Point(180, 20);
            this.textCell6.Name = "tCLocal";
            this.textCell6.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell6.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell6.Size = new System.Drawing.Size(56, 17);
            // 
            // SeltCUltFatura
            // 
            this.SeltCUltFatura.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleRight;
            this.SeltCUltFatura.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SeltCUltFatura.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(231)))), ((int)(((byte)(181)))));
            this.SeltCUltFatura.CellSource.ConstantData = "";
            this.SeltCUltFatura.DesignName = "SeltCUltFatura";
            this.SeltCUltFatura.Location = new System.Drawing.Point(133, 52);
            this.SeltCUltFatura.Name = "tCUltFatura";
            this.SeltCUltFatura.SelectedForeColor = System.Drawing.Color.Transparent;
            this.SeltCUltFatura.Size = new System.Drawing.Size(103, 17);
            // 
            // SeltCValCobranca
            // 
            this.SeltCValCobranca.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleRight;
            this.SeltCValCobranca.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SeltCValCobranca.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(231)))), ((int)(((byte)(181)))));
            this.SeltCValCobranca.CellSource.ConstantData = "";
            this.SeltCValCobranca.DesignName = "SeltCValCobranca";
            this.SeltCValCobranca.Location = new System.Drawing.Point(133, 36);
            this.SeltCValCobranca.Name = "tCValCobranca";
            this.SeltCValCobranca.SelectedForeColor = System.Drawing.Color.Transparent;
            this.SeltCValCobranca.Size = new System.Drawing.Size(103, 17);
            // 
            // SeltCUltEcomenda
            // 
            this.SeltCUltEcomenda.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleRight;
            this.SeltCUltEcomenda.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SeltCUltEcomenda.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(231)))), ((int)(((byte)(181)))));
            this.SeltCUltEcomenda.CellSource.ConstantData = "";
            this.SeltCUltEcomenda.DesignName = "SeltCUltEcomenda";
            this.SeltCUltEcomenda.Location = new System.Drawing.Point(133, 68);
            this.SeltCUltEcomenda.Name = "tCUltEcomenda";
            this.SeltCUltEcomenda.Size = new System.Drawing.Size(103, 17);
            // 
            // Cell1
            // 
            this.Cell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.Cell1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.Cell1.DesignName = "Cell1";
            this.Cell1.Location = new System.Drawing.Point(4, 84);
            this.Cell1.Name = "BtnGroup";
            this.Cell1.Size = new System.Drawing.Size(232, 37);
            // 
            // SelBtnFatura
            // 
            this.SelBtnFatura.Border = Resco.Controls.AdvancedList.BorderType.Flat;
            this.SelBtnFatura.DesignName = "SelBtnFatura";
            this.SelBtnFatura.Location = new System.Drawing.Point(10, 90);
            this.SelBtnFatura.Name = "BtnFatura";
            this.SelBtnFatura.Selectable = true;
            this.SelBtnFatura.Size = new System.Drawing.Size(57, 21);
            this.SelBtnFatura.Text = "Fatura";
            this.SelBtnFatura.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // SelBtnEncom
            // 
            this.SelBtnEncom.Border = Resco.Controls.AdvancedList.BorderType.Flat;
            this.SelBtnEncom.DesignName = "SelBtnEncom";
            this.SelBtnEncom.Location = new System.Drawing.Point(69, 90);
            this.SelBtnEncom.Name = "BtnEncom";
            this.SelBtnEncom.Selectable = true;
            this.SelBtnEncom.Size = new System.Drawing.Size(57, 21);
            this.SelBtnEncom.Text = "Encom.";
            this.SelBtnEncom.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // SelBtnRecibo
            // 
            this.SelBtnRecibo.Border = Resco.Controls.AdvancedList.BorderType.Flat;
            this.SelBtnRecibo.DesignName = "SelBtnRecibo";
            this.SelBtnRecibo.Location = new System.Drawing.Point(128, 90);
            this.SelBtnRecibo.Name = "BtnRecibo";
            this.SelBtnRecibo.Selectable = true;
            this.SelBtnRecibo.Size = new System.Drawing.Size(57, 21);
            this.SelBtnRecibo.Text = "Recibo";
            this.SelBtnRecibo.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // SelBtnMoreOpc
            // 
            this.SelBtnMoreOpc.Border = Resco.Controls.AdvancedList.BorderType.Flat;
            this.SelBtnMoreOpc.DesignName = "SelBtnMoreOpc";
            this.SelBtnMoreOpc.Location = new System.Drawing.Point(188, 90);
            this.SelBtnMoreOpc.Name = "BtnMoreOpc";
            this.SelBtnMoreOpc.Selectable = true;
            this.SelBtnMoreOpc.Size = new System.Drawing.Size(43, 21);
            this.SelBtnMoreOpc.Text = "...";
            this.SelBtnMoreOpc.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // SeltCLblValCobranca
            // 
            this.SeltCLblValCobranca.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(231)))), ((int)(((byte)(181)))));
            this.SeltCLblValCobranca.CellSource.ConstantData = "";
            this.SeltCLblValCobranca.DesignName = "SeltCLblValCobranca";
            this.SeltCLblValCobranca.Location = new System.Drawing.Point(4, 36);
            this.SeltCLblValCobranca.Name = "tCLblValCobranca";
            this.SeltCLblValCobranca.Size = new System.Drawing.Size(130, 17);
            // 
            // SeltCLblUltFatura
            // 
            this.SeltCLblUltFatura.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(231)))), ((int)(((byte)(181)))));
            this.SeltCLblUltFatura.CellSource.ConstantData = "";
            this.SeltCLblUltFatura.DesignName = "SeltCLblUltFatura";
            this.SeltCLblUltFatura.Location = new System.Drawing.Point(4, 52);
            this.SeltCLblUltFatura.Name = "tCLblUltFatura";
            this.SeltCLblUltFatura.Size = new System.Drawing.Size(130, 17);
            // 
            // SeltCLblUltEcomenda
            // 
            this.SeltCLblUltEcomenda.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(231)))), ((int)(((byte)(181)))));
            this.SeltCLblUltEcomenda.CellSource.ConstantData = "";
            this.SeltCLblUltEcomenda.DesignName = "SeltCLblUltEcomenda";
            this.SeltCLblUltEcomenda.Location = new System.Drawing.Point(4, 68);
            this.SeltCLblUltEcomenda.Name = "tCLblUltEcomenda";
            this.SeltCLblUltEcomenda.Size = new System.Drawing.Size(130, 17);
            // 
            // PickRow
            // 
            this.PickRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.PickRow.CellTemplates.Add(this.textCell15);
            this.PickRow.CellTemplates.Add(this.textCell16);
            this.PickRow.CellTemplates.Add(this.textCell17);
            this.PickRow.CellTemplates.Add(this.textCell19);
            this.PickRow.CellTemplates.Add(this.textCell21);
            this.PickRow.CellTemplates.Add(this.textCell22);
            this.PickRow.CellTemplates.Add(this.PickBtnPick);
            this.PickRow.CellTemplates.Add(this.TextCell7);
            this.PickRow.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), Resco.Controls.AdvancedList.FillDirection.Vertical);
            this.PickRow.Height = 87;
            this.PickRow.Name = "PickRow";
            // 
            // textCell15
            // 
            this.textCell15.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell15.CellSource.ColumnName = "Nome";
            this.textCell15.DesignName = "textCell15";
            this.textCell15.Location = new System.Drawing.Point(4, 4);
            this.textCell15.Name = "tCNome";
            this.textCell15.Size = new System.Drawing.Size(195, 17);
            this.textCell15.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell16
            // 
            this.textCell16.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell16.CellSource.ColumnName = "Morada";
            this.textCell16.DesignName = "textCell16";
            this.textCell16.Location = new System.Drawing.Point(4, 20);
            this.textCell16.Name = "tCMorada";
            this.textCell16.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell16.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell16.Size = new System.Drawing.Size(195, 17);
            // 
            // textCell17
            // 
            this.textCell17.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell17.CellSource.ColumnName = "Localid";
            this.textCell17.DesignName = "textCell17";
            this.textCell17.Location = new System.Drawing.Point(4, 36);
            this.textCell17.Name = "tCLocal";
            this.textCell17.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell17.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell17.Size = new System.Drawing.Size(232, 17);
            // 
            // textCell19
            // 
            this.textCell19.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(231)))), ((int)(((byte)(181)))));
            this.textCell19.CellSource.ColumnName = "NrCli";
            this.textCell19.DesignName = "textCell19";
            this.textCell19.FormatString = "Nr.Cli.: {0:D}";
            this.textCell19.Location = new System.Drawing.Point(4, 52);
            this.textCell19.Name = "tCNrCli";
            this.textCell19.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell19.Size = new System.Drawing.Size(117, 17);
            // 
            // textCell21
            // 
            this.textCell21.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(231)))), ((int)(((byte)(181)))));
            this.textCell21.CellSource.ColumnName = "NIF";
            this.textCell21.DesignName = "textCell21";
            this.textCell21.FormatString = "NIF: {0:G}";
            this.textCell21.Location = new System.Drawing.Point(4, 68);
            this.textCell21.Name = "tCNIF";
            this.textCell21.Size = new System.Drawing.Size(117, 17);
            // 
            // textCell22
            // 
            this.textCell22.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(231)))), ((int)(((byte)(181)))));
            this.textCell22.CellSource.ColumnName = "NrFil";
            this.textCell22.DesignName = "textCell22";
            this.textCell22.FormatString = "Nr.Filial: {0:D}";
            this.textCell22.Location = new System.Drawing.Point(120, 52);
            this.textCell22.Name = "tCNrFil";
            this.textCell22.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell22.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell22.Size = new System.Drawing.Size(116, 17);
            // 
            // PickBtnPick
            // 
            this.PickBtnPick.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.PickBtnPick.DesignName = "PickBtnPick";
            this.PickBtnPick.ImageDefault = ((System.Drawing.Image)(resources.GetObject("PickBtnPick.ImageDefault")));
            this.PickBtnPick.ImagePressed = ((System.Drawing.Image)(resources.GetObject("PickBtnPick.ImagePressed")));
            this.PickBtnPick.Location = new System.Drawing.Point(198, 4);
            this.PickBtnPick.Name = "BtnPick";
            this.PickBtnPick.Selectable = true;
            this.PickBtnPick.Size = new System.Drawing.Size(38, 33);
            // 
            // TextCell7
            // 
            this.TextCell7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(231)))), ((int)(((byte)(181)))));
            this.TextCell7.CellSource.ColumnName = "NrFor";
            this.TextCell7.DesignName = "TextCell7";
            this.TextCell7.FormatString = "Nr.For: {0:D}";
            this.TextCell7.Location = new System.Drawing.Point(120, 68);
            this.TextCell7.Name = "tCNrFor";
            this.TextCell7.SelectedBackColor = System.Drawing.Color.Transparent;
            this.TextCell7.SelectedForeColor = System.Drawing.Color.Transparent;
            this.TextCell7.Size = new System.Drawing.Size(116, 17);
            // 
            // m_CMListOpc
            // 
            this.m_CMListOpc.MenuItems.Add(this.m_CMListOpcManLista);
            this.m_CMListOpc.MenuItems.Add(this.m_CMListOpcCriarCli);
            this.m_CMListOpc.Popup += new System.EventHandler(this.OnCMListOpc);
            // 
            // m_CMListOpcManLista
            // 
            this.m_CMListOpcManLista.Text = "Manutenção Lista";
            this.m_CMListOpcManLista.Click += new System.EventHandler(this.OnCMListOpcManLista);
            // 
            // m_CMListOpcCriarCli
            // 
            this.m_CMListOpcCriarCli.Text = "Criar Cliente";
            this.m_CMListOpcCriarCli.Click += new System.EventHandler(this.OnCMListOpcCriarCli);
            // 
            // m_CMCli
            // 
            this.m_CMCli.MenuItems.Add(this.m_CMCliFichaCompleta);
            this.m_CMCli.MenuItems.Add(this.m_CMCliCCorrente);
            this.m_CMCli.MenuItems.Add(this.m_CMCliDocum);
            this.m_CMCli.MenuItems.Add(this.m_CMCliHistoricoDocum);
            this.m_CMCli.MenuItems.Add(this.m_CMCliArtVendidos);
            this.m_CMCli.MenuItems.Add(this.menuItem12);
            this.m_CMCli.MenuItems.Add(this.m_CMCliLocalizNoMapa);
            this.m_CMCli.MenuItems.Add(this.m_CMCliPercursoAte);
            this.m_CMCli.MenuItems.Add(this.menuItem11);
            this.m_CMCli.MenuItems.Add(this.m_CMCliAddToLista);
            this.m_CMCli.MenuItems.Add(this.menuItem10);
            this.m_CMCli.MenuItems.Add(this.m_CMCliApagarFicha);
            this.m_CMCli.Popup += new System.EventHandler(this.OnCMCli);
            // 
            // m_CMCliFichaCompleta
            // 
            this.m_CMCliFichaCompleta.Text = "Ficha completa";
            this.m_CMCliFichaCompleta.Click += new System.EventHandler(this.OnCMCliFichaCompleta);
            // 
            // m_CMCliCCorrente
            // 
            this.m_CMCliCCorrente.MenuItems.Add(this.m_CMCliCCorrenteDoc);
            this.m_CMCliCCorrente.MenuItems.Add(this.m_CMCliCCorrenteAb);
            this.m_CMCliCCorrente.Text = "C.Correntes";
            // 
            // m_CMCliCCorrenteDoc
            // 
            this.m_CMCliCCorrenteDoc.Text = "Documentos";
            this.m_CMCliCCorrenteDoc.Click += new System.EventHandler(this.OnCMCliCCorrenteDoc);
            // 
            // m_CMCliCCorrenteAb
            // 
            this.m_CMCliCCorrenteAb.Text = "Documentos em aberto";
            this.m_CMCliCCorrenteAb.Click += new System.EventHandler(this.OnCMCliCCorrenteAb);
            // 
            // m_CMCliDocum
            // 
            this.m_CMCliDocum.Text = "Documentos";
            this.m_CMCliDocum.Click += new System.EventHandler(this.OnCMCliDocum);
            // 
            // m_CMCliHistoricoDocum
            // 
            this.m_CMCliHistoricoDocum.Text = "Histórico documentos";
            this.m_CMCliHistoricoDocum.Click += new System.EventHandler(this.OnCMCliHistoricoDocum);
            // 
            // m_CMCliArtVendidos
            // 
            this.m_CMCliArtVendidos.Text = "Artigos vendidos";
            this.m_CMCliArtVendidos.Click += new System.EventHandler(this.OnCMCliArtVendidos);
            // 
            // menuItem12
            // 
            this.menuItem12.Text = "-";
            // 
            // m_CMCliLocalizNoMapa
            // 
            this.m_CMCliLocalizNoMapa.Text = "Localizar no mapa";
            this.m_CMCliLocalizNoMapa.Click += new System.EventHandler(this.OnCMCliLocalizNoMapa);
            // 
            // m_CMCliPercursoAte
            // 
            this.m_CMCliPercursoAte.Text = "Percurso até...";
            this.m_CMCliPercursoAte.Click += new System.EventHandler(this.OnCMCliPercursoAte);
            // 
            // menuItem11
            // 
            this.menuItem11.Text = "-";
            // 
            // m_CMCliAddToLista
            // 
            this.m_CMCliAddToLista.Text = "Adicionar a lista";
            this.m_CMCliAddToLista.Click += new System.EventHandler(this.OnCMCliAddToLista);
            // 
            // menuItem10
            // 
            this.menuItem10.Text = "-";
            // 
            // m_CMCliApagarFicha
            // 
            this.m_CMCliApagarFicha.Text = "Apagar ficha";
            this.m_CMCliApagarFicha.Click += new System.EventHandler(this.OnCMCliApagarFicha);
            // 
            // CtrlListCli
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.m_advList);
            this.Controls.Add(this.m_MainPanel);
            this.Name = "CtrlListCli";
            this.Size = new System.Drawing.Size(240, 320);
            ((System.ComponentModel.ISupportInitialize)(this.m_BtnSearch)).EndInit();
            this.m_MainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_BtnOption)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Construtores

        public CtrlListCli()
        {
            // The designer sets SelectedTemplateIndex to 1; Load later sets it again from the
            // context.
            InitializeComponent();

            // Combo
            this.m_CbListaCli.DisplayMember = "Value";
            // Items are KeyValuePair<short,string>, so the combo shows the "key-Design" text and
            // returns the short key as SelectedValue.
            this.m_CbListaCli.ValueMember = "Key";
            // The handler is attached before LoadListaCli sets a DataSource, so it only starts
            // searching once Load has filled the combo.
            this.m_CbListaCli.SelectedIndexChanged += new EventHandler(OnCbListaCliSelectedIndexChanged);

            // ListControl AdvancedList
            m_advList.ScrollbarWidth = 10;
            m_advList.ShowScrollbar = true;
            // With DelayLoad, rows are fetched by the DbConnector when Reload runs, not bound
            // here.
            m_advList.DelayLoad = true;
            // Rows that are not selected always use the Normal template. Only the selected row
            // switches to Selected or PickRow.
            m_advList.TemplateIndex = (int)TemplateIndex.Normal;
            m_advList.ButtonClick += new ButtonEventHandler(OnadvListButtonClick);
            m_advList.RowSelect += new RowEventHandler(OnadvListRowSelect);

            // 
            m_TbFilter.Text = string.Empty;
            // Search runs only on Enter (see OnTbFilterKeyUp), not on every keystroke.
            m_TbFilter.KeyUp += new KeyEventHandler(OnTbFilterKeyUp);

            m_TbFilter.Focus();
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Form that hosts the control. Load passes it to the KeyboardPro constructor and
        /// ShowKeyboard checks its type, so it must be set before Load.
        /// </summary>
        public Form Owner { get; set; }

        /// <summary>
        /// When set, Search keeps only rows with NrCli&lt;&gt;0. It takes precedence over
        /// ShowForOnly if both are true.
        /// </summary>
        public bool ShowCliOnly { get; set; }

        /// <summary>
        /// When set, and ShowCliOnly is not, Search keeps only rows with NrFor&lt;&gt;0.
        /// </summary>
        public bool ShowForOnly { get; set; }

        #endregion

        #region Eventos Publicos

        /// <summary>
        /// Evento disparado, após selecção de um terceiro, quando o Ctx é diferente de Pick
        /// </summary>
        public event EventHandler<PickTercRowEventArgs> HndPickRow
        {
            // Add and remove are synchronized so that concurrent subscribers cannot lose each
            // other's changes to cb. The event is raised only from the BtnPick cell of the PickRow
            // template.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { cb += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { cb -= value; }
        }

        #endregion

        #region Eventos Privados

        /// <summary>
        /// Refreshes the summary cells of the Selected template for the newly selected third party.
        /// It runs three queries per selection: the latest non-deleted document in each of two
        /// fixed TpDoc ranges, and the pending balance due by today.
        /// </summary>
        private void OnadvListRowSelect(object sender, RowEventArgs e)
        {
            m_advList.Focus();
            // Pick context uses the PickRow template, which has no summary cells, so nothing is
            // queried there.
            QUAVADEX.BD.TBL.TBLDocHdr.Record rec = null;
            //Preencher Labels   
            if (m_advList.SelectedTemplateIndex != (int)TemplateIndex.Selected)
                return;

            //
            long aiCli = Convert.ToInt64(e.DataRow["AI_Terc"]);
            // Filled by both document branches with the document date as yyyy-MM-dd.
            string date;

            // Última Fatura
            string sql = string.Format(@"SELECT * FROM {0} 
         WHERE {1} BETWEEN {2} AND {3} AND {4} IN
         (SELECT MAX({4}) AS NrDoc
          FROM {0}
          WHERE ({1} BETWEEN {2} AND {3}) AND ({5} <> {6}) AND {7}={8}
         ) 
         ORDER BY {9} DESC;", "TBL_DocFch", "TpDoc",
                4097, 5095,
                "NrDoc", "Deleted", (short)1,
                "AI_Terc", aiCli, "DtDocum");

            // The subquery finds the highest NrDoc among this third party's non-deleted documents
            // in the TpDoc range 4097–5095. The outer query returns the rows in that range that
            // have that NrDoc, newest DtDocum first, and First takes the top one.
            m_Doc.Load(sql, true);
            rec = m_Doc.First();
            if (rec != null)
            {
                long nmbr = rec.DtDocum;
                // DtDocum holds an eight-digit yyyyMMdd number. Padding it to eight digits keeps
                // ParseExact working on values with fewer digits, and the result is shown as
                // yyyy-MM-dd.
                DateTime dateTime = DateTime.ParseExact(nmbr.ToString("00000000"), "yyyyMMdd", System.Globalization.CultureInfo.CurrentCulture);
                date = dateTime.ToString("yyyy-MM-dd");

                SeltCLblUltFatura.CellSource.ConstantData = string.Format("Últ. Fat. em {0}:", date);

                // Formatted with a fixed two decimals. For example, a TotDoc of 12.5 is shown as
                // "12.50€".
                SeltCUltFatura.CellSource.ConstantData = string.Format("{0}€", rec.TotDoc.ToString("0.00"));
            }
            else
            {
                // Blanking both cells stops the previous third party's figures from staying
                // visible when this one has no document in the range.
                SeltCLblUltFatura.CellSource.ConstantData = string.Empty;
                SeltCUltFatura.CellSource.ConstantData = string.Empty;
            }

            // Última Ecomenda
            sql = string.Format(@"SELECT * FROM {0} 
         WHERE {1} BETWEEN {2} AND {3} AND {4} IN
         (SELECT MAX({4}) AS NrDoc
          FROM {0}
          WHERE ({1} BETWEEN {2} AND {3}) AND ({5} <> {6}) AND {7}={8}
         ) 
         ORDER BY {9} DESC;", "TBL_DocFch", "TpDoc",
                10241, 11239,
                "NrDoc", "Deleted", (short)1,
                "AI_Terc", aiCli, "DtDocum");

            // Same query shape as above, but for the TpDoc range 10241–11239.
            m_Doc.Load(sql, true);
            rec = m_Doc.First();
            if (rec != null)
            {
                long nmbr = rec.DtDocum;
                DateTime dateTime = DateTime.ParseExact(nmbr.ToString("00000000"), "yyyyMMdd", System.Globalization.CultureInfo.CurrentCulture);
                date = dateTime.ToString("yyyy-MM-dd");

                SeltCLblUltEcomenda.CellSource.ConstantData = string.Format("Últ. Enc. em {0}:", date);

                // Unlike the branch above, this total is rounded to the company's configured
                // number of decimals (DecVal) rather than a fixed "0.00".
                SeltCUltEcomenda.CellSource.ConstantData = string.Format("{0}€", rec.TotDoc.RoundX(Program.Config.Company.DecVal));
            }
            else
            {
                SeltCLblUltEcomenda.CellSource.ConstantData = string.Empty;
                SeltCUltEcomenda.CellSource.ConstantData = string.Empty;
            }

            // Valor para Cobrança
            long date_now = DateTime.Now.Date.ToLong();
            // The cutoff is today's date turned into a long by ToLong. A total of zero hides both
            // cells, while a negative total is still shown.
            sql = DocCtaLan.Qry_GetTotalSaldoDocsPendentesTerceirosToPrint(aiCli, date_now).ToString();
            decimal totpnd = m_db.ExecuteScalar<decimal>(sql);
            if (totpnd != 0)
            {
                SeltCLblValCobranca.CellSource.ConstantData = "Para cobrança:";

                SeltCValCobranca.CellSource.ConstantData = string.Format("{0}€", totpnd.RoundX(Program.Config.Company.DecVal));
            }
            else
            {
                SeltCLblValCobranca.CellSource.ConstantData = string.Empty;
                SeltCValCobranca.CellSource.ConstantData = string.Empty;
            }
        }

        private void OnTbFilterKeyUp(object sender, KeyEventArgs e)
        {
            // Pesquisa automática
            if (e.KeyCode == Keys.Enter || e.KeyValue == 13)
            {
                // The keyboard is hidden before the query so it does not cover the reloaded list.
                HideKeyboard();
                Search();
            }
        }

        private void OnCbListaCliSelectedIndexChanged(object sender, EventArgs e)
        {
            // -1 means nothing is selected, which can happen while the DataSource is being
            // replaced; searching then would read an empty SelectedValue.
            if (m_CbListaCli.SelectedIndex == -1)
                return;

            Search();
        }

        #endregion

        #region Metodos Publicos

        /// <summary>
        /// Sets up the control for one context. The order matters: the keyboard needs Owner, m_db
        /// has to exist before the DbConnector connection, the document helpers and LoadListaCli,
        /// and LoadListaCli comes last because selecting its first entry can start Search.
        /// </summary>
        public void Load(Ctx ctx)
        {
            // m_ctx is kept only to choose the templates and the option button's visibility below.
            m_ctx = ctx;

            // Template Seleccionada só aparece se o ctx for diferente de Pick
            m_advList.SelectedTemplateIndex = m_ctx != Ctx.Pick ? (int)TemplateIndex.Selected : (int)TemplateIndex.PickRow;
            //Template Seleccionada contém botoes para selecção de terceiro
            if (m_ctx == Ctx.Pick)
            {
                // The list-options menu (list maintenance, create client) is not offered while
                // picking.
                this.m_BtnOption.Enabled = false;
                this.m_BtnOption.Visible = false;
            }
            // Teclados
            m_PnKB = new Resco.Controls.KeyboardPro.KeyboardPro(Owner);
            m_PnKB.ShowSipButton(false);

            m_PnKB.Layout = "Layout_Text";
            m_PnKB.Language = "Portuguese";
            m_PnKB.PanelPlacement = 0;
            m_PnKB.PreviewMode = 0;
            m_PnKB.DisableFxEdit = true;

            // na pocket não posso usar um teclado que cumpra a lib do opennet (Extensions.ShowSipButton)
            // pelo que utilizo como workaround a lib do resco
            m_PnKB.PanelPlacement = 0;
            m_AutoScaleFactor = new SizeF(
                AutoScaleDimensions.Width / 96,
                AutoScaleDimensions.Height / 96);

            //Carregar Base Dados
            m_db = new BD_Base(PDARegistry.DBPathFull);

            //
            m_advList.DbConnector.Command = new SqlCeCommand();
            // The AdvancedList gets its own SqlCeConnection built from m_db's connection string,
            // separate from the connection m_db opens on the next line.
            m_advList.DbConnector.Command.Connection = new SqlCeConnection(m_db.ConString);
            m_db.OpenConnection();


            m_Doc = new DocHdr(m_db);
            m_CC = new DocCtaLan(m_db, DocCtaLan.Contex.Auto);
            mDocTp = new DocTpDoc(m_db);
            // The type tables are loaded once, in full, on their primary keys so that Get can look
            // up titles later without new queries.
            mDocTp.Load(DocBase.TIndex.TBLTpDoc_PK_TpDoc);
            mDocTpPoc = new DocTpDocPoc(m_db);
            mDocTpPoc.Load(DocBase.TIndex.TBLTpDocPoc_PK_TpDocPoc);

            //Verificar se existe a DLL responsável por tratar o acesso ao GPS do CE
            IntPtr h = TI_PDA.Util.Native.LoadLibrary("gpsapi.dll");
            // The library is loaded only to test that it is present, and the handle is freed
            // straight away.
            if (IntPtr.Zero == h)
            {
                hasGpsAPI = false;
            }
            else 
            { 
                hasGpsAPI = true;
                TI_PDA.Util.Native.FreeLibrary(h);
            }

            //
            if (hasGpsAPI)
            {
                //Inicialização do recfetor GPS e parâmetros de pesquisa de rota
                m_gpsDevice = Resco.Location.GPS.GpsDevice.Create();
                // Tracking and route options are created only when the device starts. Otherwise
                // the device is released and both map menu items are disabled, so their handlers
                // are not reached with null GPS objects.
                if (m_gpsDevice.Start())
                {
                    m_gpsTracking = new Resco.Location.GPS.GpsTracking();
                    // Points are recorded only when at least 10 metres and 1 second separate them
                    // from the previous point.
                    m_gpsTracking.MinimalDistance = new Resco.Location.GeoDistance(10.0);
                    m_gpsTracking.MinimalTimeDifference = new TimeSpan(0, 0, 1);
                    m_gpsTracking.RouteAccuracy = 0.9;
                    m_gpsTracking.PreventDeviceSuspend = true;

                    m_gpsRoute = new Resco.Location.Services.GeoRoute.GeoRoute();
                    m_gpsRoute.Options = new Resco.Location.Services.GeoRoute.GeoRoute.RouteOptions();
                    m_gpsRoute.Options.TravelMode = Resco.Location.Services.GeoRoute.eTravelModes.Driving;
                    m_gpsRoute.Options.Units = Resco.Location.eUnitSystems.Metric;
                    m_gpsRoute.Options.Optimization = Resco.Location.Services.GeoRoute.eRouteOptimization.Timely;
                    m_gpsRoute.ServiceProvider = Resco.Location.Services.eServiceProvider.TeleAtlas;

                    m_gpsTracking.Start();
                }
                else
                {
                    m_gpsDevice.Dispose();
                    m_gpsDevice = null;
                    this.m_CMCliLocalizNoMapa.Enabled = false;
                    this.m_CMCliPercursoAte.Enabled = false;
                }
            }
            else
            {
                this.m_CMCliLocalizNoMapa.Enabled = false;
                this.m_CMCliPercursoAte.Enabled = false;
            }

            // Runs before the first search so the shortcut buttons already have the right
            // visibility when the Selected template is first drawn.
            ConfigureDocShortcutKeys();

            //Lista
            LoadListaCli();

        }

        /// <summary>
        /// Permite definir/actualizar as configurações dos documentos para acesso directo 
        /// </summary>
        public void ConfigureDocShortcutKeys()
        {
            // Required as an out argument by ExisteSerieDoc; the value is not used here.
            long lastDtDoc = 0;

            //Fatura
            long tpDoc = Program.Config.Company.TpDocFatSCutFichaTerc;

            SelBtnFatura.Visible = (tpDoc != 0);
            if (SelBtnFatura.Visible)
            {
                // A configured type with no TBL_TpDoc row hides the button, so a click never
                // reaches a missing type.
                SelBtnFatura.Visible = ExisteSerieDoc(tpDoc, out lastDtDoc);
            }

            //Encomenda
            tpDoc = Program.Config.Company.TpDocEncSCutFichaTerc;
            SelBtnEncom.Visible = (tpDoc != 0);
            if (SelBtnEncom.Visible)
            {
                SelBtnEncom.Visible = ExisteSerieDoc(tpDoc, out lastDtDoc);
            }

            //Recibo
            tpDoc = Program.Config.Company.TpDocRecSCutFichaTerc;
            SelBtnRecibo.Visible = (tpDoc != 0);
            if (SelBtnRecibo.Visible)
            {
                // Receipts are checked against the current-account document types (TBL_TpDocPoc),
                // not the sales types.
                SelBtnRecibo.Visible = ExisteSerieRecib(tpDoc);
            }

        }

        /// <summary>
        /// Rebuilds the saved-list combo from ListTablCli, ordered by Design. Column 0 is the short
        /// key and column 2 the name, shown as "key-name" (for example key 3 with name North
        /// becomes "3-North").
        /// </summary>
        public void LoadListaCli()
        {
            short key = 0;
            string value = string.Empty;
            BindingList<KeyValuePair<short, string>> list = new BindingList<KeyValuePair<short, string>>();

            string sql = string.Format("SELECT * FROM {0} ORDER BY {1}", "ListTablCli", "Design");

            using (SqlCeDataReader dr = m_db.ExecReader(sql))
            {
                while (dr.Read())
                {
                    key = dr.GetInt16(0);
                    value = string.Format("{0}-{1}", key, dr.GetString(2));
                    KeyValuePair<short, string> kv = new KeyValuePair<short, string>(key, value);
                    list.Add(kv);
                }
                list.Insert(0, new KeyValuePair<short, string>(0, "Todos"));
            }

            //DataSource
            m_CbListaCli.DataSource = list;
            // Selecting the first entry lets OnCbListaCliSelectedIndexChanged run the first Search
            // when the combo raises its change event.
            m_CbListaCli.SelectedIndex = 0;
        }

        /// <summary>
        /// Releases what Load created. Each object is checked for null and for being disposed
        /// first, so calling Close twice, or before Load, does nothing more. The document helpers
        /// are disposed before m_db, the database they were built on.
        /// </summary>
        public void Close()
        {
            if (m_CC != null && !(m_CC.IsDisposed))
            {
                m_CC.Dispose();
                m_CC = null;
            }
            if (m_Doc != null && !(m_Doc.IsDisposed))
            {
                m_Doc.Dispose();
                m_Doc = null;
            }
            if (mDocTp != null && !(mDocTp.IsDisposed))
            {
                mDocTp.Dispose();
                mDocTp = null;
            }
            if (mDocTpPoc != null && !(mDocTpPoc.IsDisposed))
            {
                mDocTpPoc.Dispose();
                mDocTpPoc = null;
            }

            if (m_db != null && !(m_db.IsDisposed))
            {
                m_db.Dispose();
                m_db = null;
            }

            if (m_gpsDevice != null)
            {
                m_gpsDevice.Dispose();
                m_gpsDevice = null;
            }

            if (m_gpsTracking != null)
            {
                // PreventDeviceSuspend is turned off before disposal so the device is allowed to
                // sleep again.
                m_gpsTracking.Stop();
                m_gpsTracking.PreventDeviceSuspend = false;
                m_gpsTracking.Dispose();
                m_gpsTracking = null;
            }
        }

        /// <summary>
        /// Public hook that the owner can attach to forward arrow keys to the list.
        /// </summary>
        public void OnadvListKeyDown(object sender, KeyEventArgs e)
        {
            Move(e);
        }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Down and Up move the active row with wrap-around and mark the key as handled. Every
        /// other key returns without setting Handled, so the owner still processes it.
        /// </summary>
        public void Move(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Down:
                    MoveDown();
                    break;
                case Keys.Up:
                    MoveUp();
                    break;
                case Keys.Right:
                    return;
                default:
                    return;
            }

            e.Handled = true;
        }

        private void MoveUp()
        {
            // Moving up from the first row wraps to the last one. On an empty list this sets -1.
            if (m_advList.ActiveRowIndex > 0)
                m_advList.ActiveRowIndex--;
            else
                m_advList.ActiveRowIndex = m_advList.DataRows.Count - 1;
        }

        private void MoveDown()
        {
            // Moving down from the last row wraps to the first. For example, with 5 rows and row 4
            // active, the next index is 0.
            if (m_advList.DataRows.Count - 1 > m_advList.ActiveRowIndex)
                m_advList.ActiveRowIndex++;
            else
                m_advList.ActiveRowIndex = 0;
        }

        // Realiza a pesquisa
        private void Search()
        {
            //Cursor
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            //Sql query
            short keyCmbBox = Convert.ToInt16(m_CbListaCli.SelectedValue);
            // Set only when the whole filter text converts to a number; 0 means the filter is not
            // a client number.
            long aiCli = 0;

            if (this.m_advList == null || m_advList.IsDisposed) return;

            //Clear highlights 
            this.ClearCellSelection();


            StringBuilder strBuilder = new StringBuilder();

            if (keyCmbBox > 0)
            {
                strBuilder.AppendFormat("SELECT T.* FROM {0} L JOIN {1} T ON L.{2}=T.{2} AND L.{3}={4} ",
                    "ListCli", "TBL_Terc",
                    "AI_Terc", "NrTabl", keyCmbBox);
            }
            else
            {
                strBuilder.AppendFormat("SELECT T.* FROM {0} T ", "TBL_Terc");
            }

            if (String.IsNullOrEmpty(m_TbFilter.Text))
            {
                // With no filter, the type restriction is the only WHERE clause, and it is left
                // out entirely when neither flag is set.
                if (ShowCliOnly || ShowForOnly)
                {
                    strBuilder.Append("WHERE ");
                    if (ShowCliOnly)
                        strBuilder.AppendFormat("T.{0}<>0 ", "NrCli");
                    else
                        if (ShowForOnly)
                            strBuilder.AppendFormat("T.{0}<>0 ", "NrFor");
                }


                if (keyCmbBox > 0)
                {
                    // Members of a saved list keep their stored Position order; otherwise rows are
                    // sorted by name.
                    strBuilder.AppendFormat("ORDER BY L.{0};", "Position");
                }
                else
                {
                    strBuilder.AppendFormat("ORDER BY T.{0};", "Nome");
                }
            }
            else
            {
                // Single quotes are doubled so a name such as O'Neil stays inside the quoted LIKE
                // literal.
                string filter = m_TbFilter.Text.Replace("'", "''");

                try
                {
                    // Any conversion error is ignored and aiCli stays 0. For "123", aiCli becomes
                    // 123 and an "OR T.NrCli=123" term is added below.
                    aiCli = Convert.ToInt64(m_TbFilter.Text);
                }
                catch { }

                if (ShowCliOnly || ShowForOnly)
                {
                    strBuilder.Append("WHERE ");
                    if (ShowCliOnly)
                        strBuilder.AppendFormat("T.{0}<>0 ", "NrCli");
                    else
                        if (ShowForOnly)
                            strBuilder.AppendFormat("T.{0}<>0 ", "NrFor");

                    // The type restriction is joined with AND to a parenthesised OR group, which
                    // the ")" appended below closes.
                    strBuilder.AppendFormat("AND (T.{0} LIKE '%{1}%' ", "Nome", filter);
                }
                else
                    strBuilder.AppendFormat("WHERE (T.{0} LIKE '%{1}%' ", "Nome", filter);

                // Highlights the typed text inside the name cell of all three templates.
                // ClearCellSelection at the start of Search removes the previous highlight.
                SetCellSelection((int)TemplateIndex.Normal, "tCNome", m_TbFilter.Text);
                SetCellSelection((int)TemplateIndex.Selected, "tCNome", m_TbFilter.Text);
                SetCellSelection((int)TemplateIndex.PickRow, "tCNome", m_TbFilter.Text);

                strBuilder.AppendFormat("OR T.{0} LIKE '%{1}%' ", "NIF", filter);

                if (aiCli != 0)
                    strBuilder.AppendFormat("OR T.{0}={1} ", "NrCli", aiCli);

                strBuilder.Append(")");

                // A numeric filter sorts by client number, so an exact NrCli match sits among the
                // numbered rows; any other text sorts by name. In this branch a saved list is no
                // longer ordered by Position.
                if (aiCli != 0)
                {
                    strBuilder.AppendFormat("ORDER BY T.{0};", "NrCli");
                }
                else
                {
                    strBuilder.AppendFormat("ORDER BY T.{0};", "Nome");
                }
            }

            //Output
            m_advList.DbConnector.CommandText = strBuilder.ToString();

            //Bind
            BindData(-1);

            //Cursor
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Re-runs the DbConnector query. The index is set only when rows came back, so -1 clears
        /// the active row and a saved ActiveRowIndex restores the previous position after a form
        /// closes.
        /// </summary>
        private void BindData(int activerowindex)
        {
            m_advList.Reload();
            if (m_advList.DataRows.Count > 0)
            {
                m_advList.ActiveRowIndex = activerowindex;
            }
        }

        // Invoca a pesquisa (por botão)
        private void OnBtnSearchClick(object sender, EventArgs e)
        {
            // Toggles the filter box and grows or shrinks the header by its height plus 2 pixels.
            // Hiding it clears the text and searches again, so the list drops the filter.
            m_TbFilter.Visible = !m_TbFilter.Visible;
            if (m_TbFilter.Visible)
            {
                m_MainPanel.Height += m_TbFilter.Height + 2;
                m_TbFilter.Focus();
            }
            else
            {
                m_TbFilter.Text = string.Empty;
                m_MainPanel.Height -= m_TbFilter.Height + 2;
                m_advList.Focus();
                Search();
            }

        }

        private void OnTbFilterGotFocus(object sender, EventArgs e)
        {
            ShowKeyboard();
        }

        private void OnTbFilterLostFocus(object sender, EventArgs e)
        {
            HideKeyboard();
        }

        // Mover componentes para inicio da fila
        private void SetChildIndex(params Control[] ctrl)
        {
            // Puts each given control at index 0 in turn, so the last control passed ends up first
            // in the z-order.
            if (ctrl != null && ctrl.Length > 0)
            {
                this.SuspendLayout();
                for (int i = 0; i < ctrl.Length; i++)
                    this.Controls.SetChildIndex(ctrl[i], 0);

                this.ResumeLayout(false);
            }
        }

        #region Métodos auxiliares

        /// <summary>
        /// Sets the highlighted text of the named TextCell in one template. The cast fails if the
        /// name belongs to a cell of another kind.
        /// </summary>
        protected void SetCellSelection(int template, string textCellName, string text)
        {
            ((TextCell)m_advList.Templates[template].CellTemplates[textCellName]).SelectedText = text;
        }

        protected void ClearCellSelection()
        {
            for (int i = 0; i < m_advList.Templates.Count; i++)
            {
                for (int j = 0; j < m_advList.Templates[i].CellTemplates.Count; j++)
                {
                    // The exact type comparison skips cells that are not TextCell, such as
                    // ButtonCell and the plain Cell.
                    if (m_advList.Templates[i].CellTemplates[j].GetType() == typeof(TextCell))
                        ((TextCell)m_advList.Templates[i].CellTemplates[j]).SelectedText = String.Empty;
                }
            }
        }

        #endregion

        private void OnCMListOpc(object sender, EventArgs e)
        {
            m_CMListOpcManLista.Enabled = (m_CbListaCli.SelectedIndex > 0);
        }

        private void OnCMListOpcCriarCli(object sender, EventArgs e)
        {
            using (Form_Terceiros_Edit form = new Form_Terceiros_Edit())
            {
                form.Context = Ctx.New;
                form.ShowDialog();

                //
                if (form.HouveAlteracoes)
                {
                    // The list is reloaded with no active row only when the edit form reports
                    // changes.
                    this.BindData(-1);
                }
            }
        }

        private void OnCMListOpcManLista(object sender, EventArgs e)
        {
            short tablNr = Convert.ToInt16(m_CbListaCli.SelectedValue);
            KeyValuePair<short, string> kv = (KeyValuePair<short, string>)m_CbListaCli.SelectedItem;

            if (tablNr <= 0)
                return;

            using (Form_Terceiros_ListaCli_Manutencao form =
                new Form_Terceiros_ListaCli_Manutencao(tablNr))
            {
                form.Title = kv.Value;
                form.ShowDialog();
                if (form.HasChanges)
                    BindData(-1);
            }
        }

        /// <summary>
        /// Dispatches clicks on template buttons by cell name. The client id is read from
        /// SelectedRow with a direct cast, so the AI_Terc column must come back as a 64-bit
        /// integer.
        /// </summary>
        private void OnadvListButtonClick(object sender, CellEventArgs e)
        {
            long aiCli = (long)m_advList.SelectedRow["AI_Terc"];
            long tpDoc;

            if (m_advList.SelectedTemplateIndex == (int)TemplateIndex.Selected)
            {
                if (e.Cell.Name.Equals("BtnMoreOpc"))
                {
                    // The menu is attached only while it is shown and then detached. The null
                    // check keeps a second click from showing it again while it is attached.
                    if (m_advList.ContextMenu == null)
                    {
                        m_advList.ContextMenu = m_CMCli;
                        m_advList.ContextMenu.Show(m_advList, SelBtnMoreOpc.Location);
                        m_advList.ContextMenu = null;
                    }
                }
                else
                    if (e.Cell.Name.Equals("BtnFatura") || e.Cell.Name.Equals("BtnEncom"))
                    {
                        if (e.Cell.Name.Equals("BtnFatura"))
                        {
                            tpDoc = Program.Config.Company.TpDocFatSCutFichaTerc;
                        }
                        else
                        {
                            tpDoc = Program.Config.Company.TpDocEncSCutFichaTerc;
                        }

                        // The same checks as ConfigureDocShortcutKeys are repeated at click time,
                        // because the configuration may have changed after the button was made
                        // visible.
                        if (tpDoc == 0)
                            return;

                        long lastDtDoc = 0;
                        if (!ExisteSerieDoc(tpDoc, out lastDtDoc))
                        {
                            return;
                        }

                        TBLTpDoc.Record rec = mDocTp.Get(new object[] { tpDoc });
                        // The title is the decoded type, followed by "-" and the type's Design
                        // when a TBL_TpDoc row exists.
                        string title = rec == null ? QUAVADEX.BD.TBL.Docum.Decode((uint)tpDoc)
                            : QUAVADEX.BD.TBL.Docum.Decode((uint)tpDoc) + "-" + rec.Design;

                        // The entry form for a new document of this type and client opens first,
                        // with the last document date from ExisteSerieDoc. The document list for
                        // the same type and client is then bound and shown, and the grid is
                        // reloaded at the same row.
                        using (Form_DocHdr_List form = new Form_DocHdr_List(tpDoc, aiCli, title, Ctx.Cli))
                        {
                            using (Form_DocLan form2 = new Form_DocLan(tpDoc, 0, lastDtDoc, aiCli))
                            {
                                form2.ShowDialog();
                            }

                            form.BindDataHdr(0);
                            form.ShowDialog();
                        }
                        BindData(m_advList.ActiveRowIndex);
                    }
                    else
                        if (e.Cell.Name.Equals("BtnRecibo"))
                        {
                            tpDoc = Program.Config.Company.TpDocRecSCutFichaTerc;

                            if (tpDoc == 0)
                                return;

                            TBLTpDocPoc.Record rec = mDocTpPoc.Get(new object[] { tpDoc });

                            string title = rec == null ? TI_PDA.BD.TBL.DocumPoc.Decode((uint)tpDoc)
                                : TI_PDA.BD.TBL.DocumPoc.Decode((uint)tpDoc) + "-" + rec.Design;

                            // The same sequence as for documents, but using the current-account
                            // forms, with m_db passed to the entry form.
                            using (Form_DocCC_List form = new Form_DocCC_List(Ctx.Cli, aiCli, tpDoc, title, false))
                            {
                                using (Form_DocCCLan form2 = new Form_DocCCLan(tpDoc, m_db, title, aiCli))
                                {
                                    form2.ShowDialog();
                                }

                                form.BindDataHdr(0);
                                form.ShowDialog();
                            }
                            BindData(m_advList.ActiveRowIndex);
                        }
            }
            else
                if (m_advList.SelectedTemplateIndex == (int)TemplateIndex.PickRow)
                {
                    if (e.Cell.Name.Equals("BtnPick"))
                    {
                        // The NrCli and NrFor columns are cast directly to long, so they must come
                        // back as 64-bit integers for the pick to succeed.
                        PickTercRowEventArgs args = new PickTercRowEventArgs(new PickTercRowEventArgs.Terc
                        {
                            AiCli = aiCli,
                            NrCli = (long)m_advList.SelectedRow["NrCli"],
                            NrFor = (long)m_advList.SelectedRow["NrFor"]
                        });
                        OnPickRow(args);
                    }
                }
        }

        /// <summary>
        /// Returns false only when the type is missing from TBL_TpDoc. Otherwise it returns true
        /// and sets lastDtDoc to the DtDocum of the newest non-deleted header of that type, or
        /// keeps the type's LastDateDoc when there is none.
        /// </summary>
        private bool ExisteSerieDoc(long tpdoc, out long lastDtDoc)
        {
            lastDtDoc = 0;
            using (DocTpDoc tpDoc = new DocTpDoc(m_db))
            {
                object[] key = new object[1] { tpdoc };
                tpDoc.Load(DocBase.TIndex.TBLTpDoc_PK_TpDoc, key, key);
                TBLTpDoc.Record regtpDoc = tpDoc.First();

                if (regtpDoc == null)
                    return false;

                lastDtDoc = regtpDoc.LastDateDoc;
            }

            using (DocHdr doc = new DocHdr(m_db))
            {
                object[] keymin = new object[] { tpdoc, 0 };
                object[] keymax = new object[] { tpdoc, long.MaxValue };
                // Loads every header of this type on the TpDoc+NrDoc index, from NrDoc 0 up to
                // long.MaxValue.
                doc.Load(DocBase.TIndex.TBLDocHdr_IX_TpDocNrDoc, keymin, keymax);
                TBLDocHdr.Record rec = null;

                // Walks back from the highest NrDoc and stops at the first record whose Deleted is
                // not 1. If every header is deleted, rec ends as null.
                for (rec = doc.Last();
                    rec != null;
                    rec = doc.Prev())
                {
                    if (rec.Deleted != 1)
                    {
                        break;
                    }
                }

                if (rec != null)
                {
                    lastDtDoc = rec.DtDocum;
                }
            }

            return true;
        }

        /// <summary>
        /// True when the type exists in TBL_TpDocPoc.
        /// </summary>
        private bool ExisteSerieRecib(long tpdoc)
        {
            using (DocTpDocPoc tpDocPoc = new DocTpDocPoc(m_db))
            {
                object[] key = new object[] { tpdoc };
                tpDocPoc.Load(DocBase.TIndex.TBLTpDocPoc_PK_TpDocPoc, key, key);
                TBLTpDocPoc.Record recpoc = tpDocPoc.First();

                return (recpoc != null);
            }
        }

        /// <summary>
        /// Shows the list-options menu at the button, using the same attach, show and detach
        /// pattern as the "..." row button.
        /// </summary>
        private void OnBtnOption(object sender, EventArgs e)
        {
            if (this.m_BtnOption.ContextMenu == null)
            {
                this.m_BtnOption.ContextMenu = this.m_CMListOpc;
                m_BtnOption.ContextMenu.Show(this, this.m_BtnOption.Location);
                this.m_BtnOption.ContextMenu = null;
            }
        }

        /// <summary>
        /// Runs each time the row menu pops up and enables its items from live queries for the
        /// selected third party: sold articles exist, history rows exist, there is a positive
        /// pending balance, and there is a list to add to.
        /// </summary>
        private void OnCMCli(object sender, EventArgs e)
        {
            long aiCli = Convert.ToInt64(m_advList.SelectedRow["AI_Terc"]);

            string sql;

            // Counts articles that appear in the lines of any document belonging to this third
            // party.
            sql = string.Format("SELECT COUNT(*) FROM {0} WHERE {1} IN (SELECT L.{1} FROM {2} D JOIN {3} L ON \r\n"
                               + "D.{4}=L.{4} AND D.{5}={6});",
                                "TBL_Art", "AI_Art", "TBL_DocFch", "TBL_DocLan", "AI_Doc",
                                "AI_Terc", aiCli);

            bool b = (m_db.ExecuteScalar<int>(sql) > 0);

            this.m_CMCliArtVendidos.Enabled = b;

            // Counts this third party's documents whose Deleted flag equals 1; any such row
            // enables the history item.
            sql = string.Format("SELECT COUNT(*) FROM {0} WHERE {1}={2} AND {3}={4} ",
                                "TBL_DocFch", "AI_Terc", aiCli,
                                "Deleted", (short)1);
            bool d = (m_db.ExecuteScalar<int>(sql) > 0);
            this.m_CMCliHistoricoDocum.Enabled = d;

            //Doc Pendentes

            long date_now = DateTime.Now.Date.ToLong();
            sql = DocCtaLan.Qry_GetTotalSaldoDocsPendentesTerceirosToPrint(aiCli, date_now).ToString();
            decimal v = m_db.ExecuteScalar<decimal>(sql);
            this.m_CMCliCCorrenteAb.Enabled = (v > 0);

            //
            if (this.m_CbListaCli.SelectedIndex == 0)
            {
                this.m_CMCliApagarFicha.Text = "Apagar ficha";
            }
            else
            {
                this.m_CMCliApagarFicha.Text = "Remover da lista";
            }

            this.m_CMCliAddToLista.Enabled = (m_CbListaCli.Items.Count > 1 && aiCli > 0);
        }

        private void OnCMCliFichaCompleta(object sender, EventArgs e)
        {
            long aiCli = Convert.ToInt64(m_advList.SelectedRow["AI_Terc"]);
            long nrCli = Convert.ToInt64(m_advList.SelectedRow["NrCli"]);

            using (Form_Terceiros_Edit form = new Form_Terceiros_Edit())
            {
                // A negative NrCli opens the record for editing; zero or a positive number opens
                // it read-only.
                form.Context = (nrCli < 0) ? Ctx.Edit : Ctx.View;
                form.AiCli = aiCli;
                form.ShowDialog();

                //
                if (form.HouveAlteracoes)
                {
                    this.BindData(m_advList.ActiveRowIndex);
                }
            }
        }

        private void OnCMCliDocum(object sender, EventArgs e)
        {
            long aiCli = Convert.ToInt64(m_advList.SelectedRow["AI_Terc"]);

            //
            using (Form_StartDoc form = new Form_StartDoc())
            {
                //
                form.AiCli = aiCli;
                form.ShowDialog();

                //
                BindData(m_advList.ActiveRowIndex);
            }
        }

        private void OnCMCliHistoricoDocum(object sender, EventArgs e)
        {
            long aiCli = Convert.ToInt64(m_advList.SelectedRow["AI_Terc"]);

            using (Form_DocHistory_List form = new Form_DocHistory_List(aiCli, 0))
            {
                form.ShowDialog();
            }
        }

        private void OnCMCliArtVendidos(object sender, EventArgs e)
        {
            long aiCli = Convert.ToInt64(m_advList.SelectedRow["AI_Terc"]);
            string sql;

            sql = string.Format("SELECT * FROM {0} WHERE {1} IN (SELECT L.{1} FROM {2} D JOIN {3} L ON \r\n"
                               + "D.{4}=L.{4} AND D.{5}={6});",
                                "TBL_Art", "AI_Art", "TBL_DocFch", "TBL_DocLan", "AI_Doc",
                                "AI_Terc", aiCli);

            // Passes the same query as the one counted in OnCMCli, so the article form lists
            // exactly the articles that enabled the item.
            using (Form_Art form = new Form_Art(Ctx.Cli, sql))
            {
                form.ShowDialog();
            }
        }

        private void OnCMCliLocalizNoMapa(object sender, EventArgs e)
        {
            // Tracking is stopped before reading the recorded polyline, which is drawn in the
            // browser when valid.
            m_gpsTracking.Stop();
            Resco.Location.GeoPolyline readPolyline = m_gpsTracking.Polyline;
            if (readPolyline.IsValid)
            {
                Resco.Location.Services.Map.GeoMapPath fillPath = new Resco.Location.Services.Map.GeoMapPath();
                fillPath.Route = m_gpsTracking.Polyline;                
                Resco.Location.Services.Map.GeoMap map = new Resco.Location.Services.Map.GeoMap(new Resco.Location.Services.Map.GeoMapMarkers[0]);
                map.Path = fillPath;
                map.ShowInBrowser();

            }
            else
            {
                TI_PDA.Msg.MsgBox.Err("Não é possível traçar a rota.");
            }
        }
        
        private void OnCMCliPercursoAte(object sender, EventArgs e)
        {
            // Destination comes from the row's Latd and Long columns; the start is the device's
            // current fix.
            Row currentRow = m_advList.SelectedRow;
            double lat2 = Convert.ToDouble(currentRow["Latd"]);
            double lon2 = Convert.ToDouble(currentRow["Long"]);

            //
            m_gpsDevice.Start();
            Resco.Location.GPS.GeoPosition currentPosition = m_gpsDevice.Position;
            if (currentPosition != null && currentPosition.IsValid )
            {
                //
                Resco.Location.Services.GeoRoute.GeoRouteResult readRoute =
                    m_gpsRoute.GetRoute(new Resco.Location.GeoPoint(currentPosition.Latitude, currentPosition.Longitude),
                    new Resco.Location.GeoPoint(lat2, lon2));
                // Only the first route leg's polyline is drawn.
                Resco.Location.GeoPolyline readPolyline = readRoute.RouteLegs[0].Polyline;
                if (readPolyline != null  && readPolyline.IsValid )
                {
                    //
                    Resco.Location.Services.Map.GeoMapPath fillPath = new Resco.Location.Services.Map.GeoMapPath();
                    fillPath.Route = readPolyline;
                    
                    //
                    Resco.Location.Services.Map.GeoMap map = new Resco.Location.Services.Map.GeoMap(new Resco.Location.Services.Map.GeoMapMarkers[0]); 
                    map.Path = fillPath;
                    map.ShowInBrowser();
                }
                else
                {
                    TI_PDA.Msg.MsgBox.Err("Coordenadas inválidas.");
                }
            }
            else
            {
                TI_PDA.Msg.MsgBox.Err("Coordenadas inválidas.");
            }
        }

        /// <summary>
        /// Offers the saved lists that do not yet contain this third party. If one is picked, a
        /// ListCli row is appended at the list's next position, and the list header is then flagged
        /// with a local change.
        /// </summary>
        private void OnCMCliAddToLista(object sender, EventArgs e)
        {

            long aiTerc = (long)m_advList.SelectedRow["AI_Terc"];
            long nrCli = (long)m_advList.SelectedRow["NrCli"];

            BindingList<KeyValuePair<short, string>> list = new BindingList<KeyValuePair<short, string>>();

            // NOT IN over the list ids that already hold this AI_Terc leaves only the lists that
            // can still take it.
            string sql =  string.Format(
                            "SELECT {1},{2} FROM {0} \r\n"+
                            "WHERE {1} NOT IN (SELECT DISTINCT({1}) FROM {3} WHERE {4}={5});", "ListTablCli",
                            "NrTabl", "Design",
                            "ListCli", "AI_Terc",
                            aiTerc);


            using (SqlCeDataReader dr = m_db.ExecReader(sql))
            {
                short key;
                string value;

                while (dr.Read())
                {
                    key = dr.GetInt16(0);
                    value = string.Format("{0}-{1}", key, dr.GetString(1));

                    //
                    KeyValuePair<short, string> kv = new KeyValuePair<short, string>(key, value);
                    list.Add(kv);
                }
            }

            using (Form_Terceiros_ListCli_MsgBoxPicker form = new Form_Terceiros_ListCli_MsgBoxPicker(this.Owner, "Lista de clientes", list))
            {
                form.ShowDialog();
                if (form.DialogResult == DialogResult.OK)
                {
                    short tbl = form.NrTbl;

                    using (DocListCli lst = new DocListCli(m_db))
                    {
                        lst.Load(DocBase.TIndex.TBLListCli_PK_ID);
                        TBLListCli.Record rec = lst.Create();
                        rec.NrTabl = tbl;
                        rec.AI_Terc = aiTerc;
                        // GetNextPosition is asked for the target list so the new member is placed
                        // after the existing ones in Position order.
                        rec.Position = lst.GetNextPosition(tbl);
                        rec = lst.Insert();

                        if (rec == null)
                            MsgBox.Err(lst.ErrMsg);
                        else
                        {
                            using (DocListTablCli tb = new DocListTablCli(m_db))
                            {
                                // Alterar o LocalChanges para 1 (usar o método do objecto de débito directo)
                                tb.Load(DocBase.TIndex.TBLListTabCli_PK_ID);
                                TBLListTablCli.Record r = tb.Get(new object[] { tbl });
                                if (r != null)
                                {
                                    // Flags the list's header record as changed locally, and the
                                    // change is written with Update.
                                    r.SetLocalChange(true);
                                    r = tb.Update();
                                    if (r == null)
                                        MsgBox.Err(tb.ErrMsg);
                                }
                                else
                                    MsgBox.Err(tb.ErrMsg);
                            }
                        }
                    }
                }
            }
        }

        private void OnCMCliApagarFicha(object sender, EventArgs e)
        {
            int index = m_advList.SelectedRow.Index;
            long aiCli = (long)m_advList.SelectedRow["AI_Terc"];

            //
            if (m_CbListaCli.SelectedIndex == 0)
            {
                if (MsgBox.YesAnswer_Critical("A ficha do cliente vai ser eliminada."))
                {
                    //
                    try
                    {
                        using (DocTerc terc = new DocTerc(m_db))
                        {
                            object[] key = new object[] { aiCli };
                            terc.Load(DocBase.TIndex.TBLTerc_PK_AI_Terc, key, key);
                            TBLTerc.Record rec = terc.First();
                            if (rec == null)
                            {
                                MsgBox.Err("Cliente inexistente.");
                                return;
                            }

                            // The active row is cleared before the row is removed so the list does
                            // not keep pointing at a row that no longer exists.
                            m_advList.ActiveRowIndex = -1;
                            m_advList.DataRows.RemoveAt(index); 

                            if (!terc.Delete(DocTerc.DeleteMode.ByUser))
                            {
                                MsgBox.Err(terc.ErrMsg);
                                return;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MsgBox.Err(ex.Message);
                    }
                }
            }
            else
            {
                if (MsgBox.YesAnswer_Critical("O cliente vai ser removido da lista."))
                {
                    //
                    try
                    {
                        short nrTbl = Convert.ToInt16(m_CbListaCli.SelectedValue);
                        using (DocListCli list = new DocListCli(m_db))
                        {
                            object[] key = new object[] { nrTbl, aiCli };
                            list.Load(DocBase.TIndex.TBLListCli_PK_ID, key, key);
                            TBLListCli.Record rec = list.First();
                            if (rec == null)
                            {
                                MsgBox.Err("Registo inexistente.");
                                return;
                            }
                            m_advList.ActiveRowIndex = -1;
                            m_advList.DataRows.RemoveAt(index); 

                            // On success the row is gone from the list, and the header flag below
                            // is updated just as in OnCMCliAddToLista.
                            if (!list.Delete(DocListCli.DeleteMode.None))
                            {
                                MsgBox.Err(list.ErrMsg);
                                return;
                            }

                            //
                            using (DocListTablCli tbl = new DocListTablCli(m_db))
                            {
                                // Alterar o LocalChanges para 1 (usar o método do objecto de débito directo)
                                tbl.Load(DocBase.TIndex.TBLListTabCli_PK_ID);
                                TBLListTablCli.Record r = tbl.Get(new object[] { nrTbl });
                                if (r != null)
                                {
                                    r.SetLocalChange(true);
                                    r = tbl.Update();
                                    if (r == null)
                                        MsgBox.Err(tbl.ErrMsg);
                                }
                                else
                                    MsgBox.Err(tbl.ErrMsg);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MsgBox.Err(ex.Message);
                    }
                }
            }

            
        }

        /// <summary>
        /// Opens the open-documents entry form on a separate BD_Base opened just for it, inside a
        /// transaction that is ended with EndTransaction(false) after the form closes.
        /// </summary>
        private void OnCMCliCCorrenteAb(object sender, EventArgs e)
        {
            long aiCli = Convert.ToInt64(m_advList.SelectedRow["AI_Terc"]);

            using (BD_Base db = new BD_Base(PDARegistry.DBPathFull))
            {
                db.OpenConnection();
                db.BeginTransaction();
                // Today as a yyyyMMdd number, the same format as DtDocum.
                long currDate = Convert.ToInt64(DateTime.Now.ToString("yyyyMMdd"));
                using (Form_DocCCLan form = new Form_DocCCLan(db, aiCli, 0, currDate, "Documentos em aberto"))
                    form.ShowDialog();

                db.EndTransaction(false);
            }
        }

        private void OnCMCliCCorrenteDoc(object sender, EventArgs e)
        {
            long aiCli = Convert.ToInt64(m_advList.SelectedRow["AI_Terc"]);
            //
            using (Form_StartCC form = new Form_StartCC())
            {
                //
                form.AiCli = aiCli;
                form.ShowDialog();

                //
                BindData(m_advList.ActiveRowIndex);
            }
        }

        /// <summary>
        /// The delegate is copied to a local before the null check, so a subscriber removed between
        /// the check and the call cannot cause a null call.
        /// </summary>
        protected void OnPickRow(PickTercRowEventArgs e)
        {
            EventHandler<PickTercRowEventArgs> handler = cb;
            if (handler != null)
                handler(this, e);
        }
        #endregion

        #region -= Teclado Integrado =-
        private Resco.Controls.KeyboardPro.KeyboardPro m_PnKB;


        /// <summary>
        /// Does nothing before Load has created the keyboard. When the owner is Form_Inicial, the
        /// keyboard's Bottom is aligned to the bottom of the primary screen.
        /// </summary>
        private void ShowKeyboard(params Control[] ctrl)
        {
            if (m_PnKB == null)
                return;

            if (!m_PnKB.Visible)
            {
                m_PnKB.Show(true);
                //No pocket quando entro na pesquisa ele esconde a indicação de que a lista continua
                //Para resolver isto dou um ajuste ao teclado, que será ligeiramente menos que a altura do écrã
                if (Owner.GetType() == typeof(DraneTia.Forms.Form_Inicial))
                {
                    m_PnKB.Bottom = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Bottom;
                }
            }
        }

        /// <summary>
        /// Safe to call before Load or when the keyboard is already hidden; both cases return
        /// without action.
        /// </summary>
        public void HideKeyboard()
        {
            if (m_PnKB == null)
                return;

            if (m_PnKB.Visible)
            {
                m_PnKB.Show(false);
            }
        }

        /// <summary>
        /// Major OS version, read once when the control is created.
        /// </summary>
        private int m_osMajorVersion = System.Environment.OSVersion.Version.Major;

        #endregion
    }

}
