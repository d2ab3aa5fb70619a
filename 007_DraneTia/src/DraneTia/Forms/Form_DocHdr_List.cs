/*
 * Shows the document headers of one document type in a Resco AdvancedList and lets the user
 * create, edit, sign, print, pick, export, annul or delete them. The constructor opens the shared
 * connection m_db and loads the type record before building the list, because InitComponent reads
 * that record for privileges and labels and sets the SQL CE query that BindDataHdr reloads.
 * ValidateData rewrites each fetched row's numeric dates, times and third-party id into display
 * text. Clicks on the selected row's buttons go through advList_BtnClick, and the "+" button opens
 * a context menu whose items are recomputed per row on popup. Almost every action ends with
 * BindDataHdr, which re-runs the query and restores an active row, and Closing disposes the list,
 * the type loader and m_db.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.CommonControls;
using TI_PDA.BD;
using TI_PDA.BD.TBL;
using QUAVADEX.Forms;
using TI_PDA.Msg;
using TI_PDA.Util;

using LocalPrintIF;

namespace DraneTia.Forms
{
    /// <summary>
    /// The form works in one of the Ctx modes, and that mode decides which bottom-bar items exist
    /// and which selected-row template is used.
    /// </summary>
    public class Form_DocHdr_List : Form_Base
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The single list control; InitComponent also stores it in the base field m_advL, so the
        /// base keyboard handling works on it.
        /// </summary>
        private Resco.Controls.AdvancedList.AdvancedList m_advList;
        private System.Windows.Forms.ContextMenu m_CMBtnMore;
        private System.Windows.Forms.MenuItem m_CMBtnMoreCodGuiaTransp;
        private System.Windows.Forms.MenuItem m_CMBtnMoreDelete;
        private System.Windows.Forms.MenuItem m_CMBtnMoreSend;
        private Resco.Controls.AdvancedList.RowTemplate RowTemplate;
        private Resco.Controls.AdvancedList.TextCell textCell1;
        private Resco.Controls.AdvancedList.TextCell textCell2;
        private Resco.Controls.AdvancedList.TextCell textCell3;
        private Resco.Controls.AdvancedList.TextCell textCell4;
        private Resco.Controls.AdvancedList.TextCell textCell5;
        /// <summary>
        /// Its FormatString is replaced at runtime with a supplier or client label, found by the
        /// cell name "m_AI_Terc" that this cell shares with TextCell11 and TextCell25.
        /// </summary>
        private Resco.Controls.AdvancedList.TextCell m_AI_Terc;
        private Resco.Controls.AdvancedList.RowTemplate SelectedRowTemplate;
        /// <summary>
        /// Background bar behind the Edit/Sign/Print/More buttons; m_advL_RowSelect repaints it per
        /// row, turning it red for rows with a nonzero column 37.
        /// </summary>
        private Resco.Controls.AdvancedList.Cell SelCellButtonBar;
        private Resco.Controls.AdvancedList.ButtonCell SelBtnMore;
        private Resco.Controls.AdvancedList.ButtonCell SelBtnEdit;
        private Resco.Controls.AdvancedList.TextCell textCell6;
        private Resco.Controls.AdvancedList.TextCell textCell7;
        private Resco.Controls.AdvancedList.TextCell textCell8;
        private Resco.Controls.AdvancedList.TextCell textCell9;
        private Resco.Controls.AdvancedList.TextCell textCell10;
        private Resco.Controls.AdvancedList.TextCell textCell12;
        private Resco.Controls.AdvancedList.ButtonCell SelBtnPrint;
        private Resco.Controls.AdvancedList.TextCell TextCell11;
        private Resco.Controls.AdvancedList.ButtonCell SelBtnSign;
        /// <summary>
        /// Template used for the selected row only in Ctx.Pick; it holds the row text and a pick
        /// button instead of the button bar.
        /// </summary>
        private Resco.Controls.AdvancedList.RowTemplate SelectedPick;
        private Resco.Controls.AdvancedList.TextCell TextCell19;
        private Resco.Controls.AdvancedList.TextCell TextCell21;
        private Resco.Controls.AdvancedList.TextCell TextCell22;
        private Resco.Controls.AdvancedList.TextCell TextCell23;
        private Resco.Controls.AdvancedList.TextCell TextCell24;
        private Resco.Controls.AdvancedList.TextCell TextCell25;
        /// <summary>
        /// Its cell name "m_BtnPick" is the case advList_BtnClick uses to return the chosen
        /// document to the caller.
        /// </summary>
        private Resco.Controls.AdvancedList.ButtonCell m_PickBtnPick;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;

        /// <summary>
        /// Connection opened in the constructor and shared by document creation, deletion, signing
        /// pre-checks and GetTerc; DoSignDocument and PrintDoc open their own BD_Base instead. It
        /// is disposed in Form_DocFch_Closing.
        /// </summary>
        BD_Base m_db = new BD_Base(PDARegistry.DBPathFull);
        /// <summary>
        /// Culture passed to ParseExact in m_advList_ValidateData; the patterns there are purely
        /// numeric, so it only matters for parsing those fixed formats.
        /// </summary>
        System.IFormatProvider m_FFormatProvider = new System.Globalization.CultureInfo("pt-PT");
        /// <summary>
        /// Contexto
        /// </summary>
        Form_Base.Ctx m_ctx = Ctx.Sel;
        /// <summary>
        /// Codigo do documento previamente selecionado
        /// </summary>
        public long AiDocSelected { get; set; }
        /// <summary>
        /// TpDoc
        /// </summary>
        public long TpDoc
        { get { return m_TpDoc; } }
        /// <summary>
        /// Tipo de documento
        /// </summary>
        long m_TpDoc;
        /// <summary>
        /// Terceiro
        /// </summary>
        long m_TercID;
        /// <summary>
        /// Flag Indica se é documento de entrada. Dito isto->Compra
        /// </summary>
        bool m_isDocEntrada;
        /// <summary>
        /// Loader kept alive for the whole form, since m_TpDocRecord is taken from it; it is
        /// disposed on Closing.
        /// </summary>
        DocTpDoc m_DocTpDoc;
        /// <summary>
        /// TpDocumento
        /// </summary>
        TBLTpDoc.Record m_TpDocRecord;

        /// <summary>
        /// The values must match the positions in the list's Templates
        /// collection.
        /// </summary>
        enum TemplateIndex
        {
            /// <summary>
            /// Members from Normal on are the positions of the three templates added to
            /// m_advList.Templates in InitializeComponent.
            /// </summary>
            None = -1,
            Normal = 0,
            Selected = 1,
            /// <summary>
            /// Chosen as SelectedTemplateIndex only when the form runs in Ctx.Pick.
            /// </summary>
            SelectedPick = 2
        }

        /// <summary>
        /// Releases the designer container when it is set, then lets the base form dispose its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the form for editing.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_DocHdr_List));
            this.m_advList = new Resco.Controls.AdvancedList.AdvancedList();
            this.RowTemplate = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell1 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell2 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell3 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell4 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell5 = new Resco.Controls.AdvancedList.TextCell();
            this.m_AI_Terc = new Resco.Controls.AdvancedList.TextCell();
            this.SelectedRowTemplate = new Resco.Controls.AdvancedList.RowTemplate();
            this.SelCellButtonBar = new Resco.Controls.AdvancedList.Cell();
            this.SelBtnMore = new Resco.Controls.AdvancedList.ButtonCell();
            this.SelBtnEdit = new Resco.Controls.AdvancedList.ButtonCell();
            this.textCell6 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell7 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell8 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell9 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell10 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell12 = new Resco.Controls.AdvancedList.TextCell();
            this.SelBtnPrint = new Resco.Controls.AdvancedList.ButtonCell();
            this.TextCell11 = new Resco.Controls.AdvancedList.TextCell();
            this.SelBtnSign = new Resco.Controls.AdvancedList.ButtonCell();
            this.SelectedPick = new Resco.Controls.AdvancedList.RowTemplate();
            this.TextCell19 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell21 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell22 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell23 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell24 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell25 = new Resco.Controls.AdvancedList.TextCell();
            this.m_PickBtnPick = new Resco.Controls.AdvancedList.ButtonCell();
            this.m_CMBtnMore = new System.Windows.Forms.ContextMenu();
            this.m_CMBtnMoreCodGuiaTransp = new System.Windows.Forms.MenuItem();
            this.m_CMBtnMoreDelete = new System.Windows.Forms.MenuItem();
            this.m_CMBtnMoreSend = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // m_advList
            // 
            this.m_advList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.m_advList.DataRows.Clear();
            this.m_advList.DelayLoad = true;
            this.m_advList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_advList.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.White, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.LightGray, Resco.Controls.AdvancedList.FillDirection.Horizontal);
            this.m_advList.GridColor = System.Drawing.Color.DimGray;
            this.m_advList.KeyNavigation = true;
            this.m_advList.Location = new System.Drawing.Point(0, 0);
            this.m_advList.Name = "m_advList";
            this.m_advList.ScrollbarWidth = 5;
            this.m_advList.SelectedTemplateIndex = 1;
            this.m_advList.ShowScrollbar = false;
            this.m_advList.Size = new System.Drawing.Size(240, 320);
            this.m_advList.TabIndex = 3;
            this.m_advList.TemplateIndex = 3;
            this.m_advList.Templates.Add(this.RowTemplate);
            this.m_advList.Templates.Add(this.SelectedRowTemplate);
            this.m_advList.Templates.Add(this.SelectedPick);
            this.m_advList.TouchScrolling = true;
            this.m_advList.ButtonClick += new Resco.Controls.AdvancedList.ButtonEventHandler(this.advList_BtnClick);
            this.m_advList.ValidateData += new Resco.Controls.AdvancedList.ValidateDataEventHandler(this.m_advList_ValidateData);
            this.m_advList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_advList_KDown);
            // 
            // RowTemplate
            // 
            this.RowTemplate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.RowTemplate.CellTemplates.Add(this.textCell1);
            this.RowTemplate.CellTemplates.Add(this.textCell2);
            this.RowTemplate.CellTemplates.Add(this.textCell3);
            this.RowTemplate.CellTemplates.Add(this.textCell4);
            this.RowTemplate.CellTemplates.Add(this.textCell5);
            this.RowTemplate.CellTemplates.Add(this.m_AI_Terc);
            this.RowTemplate.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.Horizontal);
            this.RowTemplate.Height = 88;
            this.RowTemplate.Name = "RowTemplate";
            // 
            // textCell1
            // 
            this.textCell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell1.CellSource.ColumnName = "NrDoc";
            this.textCell1.DesignName = "textCell1";
            this.textCell1.ForeColor = System.Drawing.Color.Black;
            this.textCell1.FormatString = "NrDoc.      :{0}";
            this.textCell1.Location = new System.Drawing.Point(5, 5);
            this.textCell1.Name = "m_NrDoc";
            this.textCell1.Size = new System.Drawing.Size(171, 16);
            this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // textCell2
            // 
            this.textCell2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell2.CellSource.ColumnName = "Obs";
            this.textCell2.DesignName = "textCell2";
            this.textCell2.ForeColor = System.Drawing.Color.Black;
            this.textCell2.FormatString = "Obs.           :{0}";
            this.textCell2.Location = new System.Drawing.Point(5, 69);
            this.textCell2.Name = "m_Obs";
            this.textCell2.Size = new System.Drawing.Size(235, 17);
            this.textCell2.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // textCell3
            // 
            this.textCell3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell3.CellSource.ColumnName = "DtDocum";
            this.textCell3.DesignName = "textCell3";
            this.textCell3.FormatString = "Data Doc.  :{0}";
            this.textCell3.Location = new System.Drawing.Point(5, 20);
            this.textCell3.Name = "m_DtDoc";
            this.textCell3.Size = new System.Drawing.Size(235, 17);
            // 
            // textCell4
            // 
            this.textCell4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell4.CellSource.ColumnName = "DtLimite";
            this.textCell4.DesignName = "textCell4";
            this.textCell4.FormatString = "Data Venc. :{0}";
            this.textCell4.Location = new System.Drawing.Point(5, 36);
            this.textCell4.Name = "m_DtLim";
            this.textCell4.Size = new System.Drawing.Size(235, 17);
            // 
            // textCell5
            // 
            this.textCell5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell5.CellSource.ColumnName = "NrArm";
            this.textCell5.DesignName = "textCell5";
            this.textCell5.FormatString = "Arm.:{0}";
            this.textCell5.Location = new System.Drawing.Point(175, 5);
            this.textCell5.Name = "m_Arm";
            this.textCell5.Size = new System.Drawing.Size(65, 16);
            // 
            // m_AI_Terc
            // 
            this.m_AI_Terc.CellSource.ColumnName = "AI_Terc";
            this.m_AI_Terc.DesignName = "m_AI_Terc";
            this.m_AI_Terc.FormatString = "Terceiro      : {0}";
            this.m_AI_Terc.Location = new System.Drawing.Point(5, 52);
            this.m_AI_Terc.Name = "m_AI_Terc";
            this.m_AI_Terc.Size = new System.Drawing.Size(235, 17);
            // 
            // SelectedRowTemplate
            // 
            this.SelectedRowTemplate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.SelectedRowTemplate.CellTemplates.Add(this.SelCellButtonBar);
            this.SelectedRowTemplate.CellTemplates.Add(this.SelBtnMore);
            this.SelectedRowTemplate.CellTemplates.Add(this.SelBtnEdit);
            this.SelectedRowTemplate.CellTemplates.Add(this.textCell6);
            this.SelectedRowTemplate.CellTemplates.Add(this.textCell7);
            this.SelectedRowTemplate.CellTemplates.Add(this.textCell8);
            this.SelectedRowTemplate.CellTemplates.Add(this.textCell9);
            this.SelectedRowTemplate.CellTemplates.Add(this.textCell10);
            this.SelectedRowTemplate.CellTemplates.Add(this.textCell12);
            this.SelectedRowTemplate.CellTemplates.Add(this.SelBtnPrint);
            this.SelectedRowTemplate.CellTemplates.Add(this.TextCell11);
            this.SelectedRowTemplate.CellTemplates.Add(this.SelBtnSign);
            this.SelectedRowTemplate.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Moccasin, Resco.Controls.AdvancedList.FillDirection.Horizontal);
            this.SelectedRowTemplate.Height = 142;
            this.SelectedRowTemplate.Name = "SelectedRowTemplate";
            // 
            // SelCellButtonBar
            // 
            this.SelCellButtonBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SelCellButtonBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.SelCellButtonBar.DesignName = "SelCellButtonBar";
            this.SelCellButtonBar.Location = new System.Drawing.Point(5, 101);
            this.SelCellButtonBar.Name = "CellButtonBar";
            this.SelCellButtonBar.Size = new System.Drawing.Size(235, 40);
            // 
            // SelBtnMore
            // 
            this.SelBtnMore.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.SelBtnMore.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.SelBtnMore.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.SelBtnMore.CellSource.ConstantData = "-1";
            this.SelBtnMore.DesignName = "SelBtnMore";
            this.SelBtnMore.ImageAlignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.SelBtnMore.ImageDefault = ((System.Drawing.Image)(resources.GetObject("SelBtnMore.ImageDefault")));
            this.SelBtnMore.ImagePressed = ((System.Drawing.Image)(resources.GetObject("SelBtnMore.ImagePressed")));
            this.SelBtnMore.Location = new System.Drawing.Point(191, 101);
            this.SelBtnMore.Name = "m_BtnMore";
            this.SelBtnMore.PressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.SelBtnMore.PressedBorderColor = System.Drawing.Color.Black;
            this.SelBtnMore.PressedForeColor = System.Drawing.Color.Black;
            this.SelBtnMore.Selectable = true;
            this.SelBtnMore.Size = new System.Drawing.Size(48, 40);
            this.SelBtnMore.Text = "+";
            this.SelBtnMore.TextAlignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            // 
            // SelBtnEdit
            // 
            this.SelBtnEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.SelBtnEdit.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.SelBtnEdit.CellSource.ConstantData = "-1";
            this.SelBtnEdit.DesignName = "SelBtnEdit";
            this.SelBtnEdit.ImageAlignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.SelBtnEdit.ImageDefault = ((System.Drawing.Image)(resources.GetObject("SelBtnEdit.ImageDefault")));
            this.SelBtnEdit.ImagePressed = ((System.Drawing.Image)(resources.GetObject("SelBtnEdit.ImagePressed")));
            this.SelBtnEdit.Location = new System.Drawing.Point(5, 101);
            this.SelBtnEdit.Name = "m_BtnEdit";
            this.SelBtnEdit.PressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.SelBtnEdit.PressedBorderColor = System.Drawing.Color.Black;
            this.SelBtnEdit.PressedForeColor = System.Drawing.Color.Black;
            this.SelBtnEdit.Selectable = true;
            this.SelBtnEdit.Size = new System.Drawing.Size(46, 40);
            this.SelBtnEdit.Text = "Editar";
            this.SelBtnEdit.TextAlignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            // 
            // textCell6
            // 
            this.textCell6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell6.CellSource.ColumnName = "NrDoc";
            this.textCell6.DesignName = "textCell6";
            this.textCell6.ForeColor = System.Drawing.Color.Black;
            this.textCell6.FormatString = "NrDoc.      :{0}";
            this.textCell6.Location = new System.Drawing.Point(5, 5);
            this.textCell6.Name = "m_NrDoc";
            this.textCell6.Size = new System.Drawing.Size(171, 16);
            this.textCell6.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // textCell7
            // 
            this.textCell7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell7.CellSource.ColumnName = "Obs";
            this.textCell7.DesignName = "textCell7";
            this.textCell7.ForeColor = System.Drawing.Color.Black;
            this.textCell7.FormatString = "Obs.           :{0}";
            this.textCell7.Location = new System.Drawing.Point(5, 84);
            this.textCell7.Name = "m_Obs";
            this.textCell7.Size = new System.Drawing.Size(235, 18);
            this.textCell7.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // textCell8
            // 
            this.textCell8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell8.CellSource.ColumnName = "DtDocum";
            this.textCell8.DesignName = "textCell8";
            this.textCell8.FormatString = "Data Doc.  :{0}";
            this.textCell8.Location = new System.Drawing.Point(5, 20);
            this.textCell8.Name = "m_DtDoc";
            this.textCell8.Size = new System.Drawing.Size(235, 17);
            // 
            // textCell9
            // 
            this.textCell9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell9.CellSource.ColumnName = "DtLimite";
            this.textCell9.DesignName = "textCell9";
            this.textCell9.FormatString = "Data Venc. :{0}";
            this.textCell9.Location = new System.Drawing.Point(5, 36);
            this.textCell9.Name = "m_DtLim";
            this.textCell9.Size = new System.Drawing.Size(235, 17);
            // 
            // textCell10
            // 
            this.textCell10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell10.CellSource.ColumnName = "NrArm";
            this.textCell10.DesignName = "textCell10";
            this.textCell10.FormatString = "Arm.:{0}";
            this.textCell10.Location = new System.Drawing.Point(175, 5);
            this.textCell10.Name = "m_Arm";
            this.textCell10.Size = new System.Drawing.Size(65, 16);
            // 
            // textCell12
            // 
            this.textCell12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell12.CellSource.ColumnName = "TotDoc";
            this.textCell12.DesignName = "textCell12";
            this.textCell12.FormatString = "Total Doc :{0:#,0.00}€";
            this.textCell12.Location = new System.Drawing.Point(5, 68);
            this.textCell12.Name = "m_TotDoc";
            this.textCell12.Size = new System.Drawing.Size(235, 17);
            this.textCell12.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // SelBtnPrint
            // 
            this.SelBtnPrint.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.SelBtnPrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.SelBtnPrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.SelBtnPrint.CellSource.ConstantData = "-1";
            this.SelBtnPrint.DesignName = "SelBtnPrint";
            this.SelBtnPrint.ImageAlignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.SelBtnPrint.ImageDefault = ((System.Drawing.Image)(resources.GetObject("SelBtnPrint.ImageDefault")));
            this.SelBtnPrint.ImagePressed = ((System.Drawing.Image)(resources.GetObject("SelBtnPrint.ImagePressed")));
            this.SelBtnPrint.Location = new System.Drawing.Point(143, 101);
            this.SelBtnPrint.Name = "m_BtnPrint";
            this.SelBtnPrint.PressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.SelBtnPrint.PressedBorderColor = System.Drawing.Color.Black;
            this.SelBtnPrint.PressedForeColor = System.Drawing.Color.Black;
            this.SelBtnPrint.Selectable = true;
            this.SelBtnPrint.Size = new System.Drawing.Size(49, 40);
            this.SelBtnPrint.Text = "Imprimir";
            this.SelBtnPrint.TextAlignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            // 
            // TextCell11
            // 
            this.TextCell11.CellSource.ColumnName = "AI_Terc";
            this.TextCell11.DesignName = "TextCell11";
            this.TextCell11.FormatString = "Terceiro       : {0}";
            this.TextCell11.Location = new System.Drawing.Point(5, 52);
            this.TextCell11.Name = "m_AI_Terc";
            this.TextCell11.Size = new System.Drawing.Size(235, 17);
            // 
            // SelBtnSign
            // 
            this.SelBtnSign.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.SelBtnSign.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.SelBtnSign.CellSource.ConstantData = "-1";
            this.SelBtnSign.DesignName = "SelBtnSign";
            this.SelBtnSign.ImageAlignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.SelBtnSign.ImageDefault = ((System.Drawing.Image)(resources.GetObject("SelBtnSign.ImageDefault")));
            this.SelBtnSign.ImagePressed = ((System.Drawing.Image)(resources.GetObject("SelBtnSign.ImagePressed")));
            this.SelBtnSign.Location = new System.Drawing.Point(50, 101);
            this.SelBtnSign.Name = "m_BtnSign";
            this.SelBtnSign.PressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.SelBtnSign.PressedBorderColor = System.Drawing.Color.Black;
            this.SelBtnSign.PressedForeColor = System.Drawing.Color.Black;
            this.SelBtnSign.Selectable = true;
            this.SelBtnSign.Size = new System.Drawing.Size(46, 40);
            this.SelBtnSign.Text = "Assinar";
            this.SelBtnSign.TextAlignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            // 
            // SelectedPick
            // 
            this.SelectedPick.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.SelectedPick.CellTemplates.Add(this.TextCell19);
            this.SelectedPick.CellTemplates.Add(this.TextCell21);
            this.SelectedPick.CellTemplates.Add(this.TextCell22);
            this.SelectedPick.CellTemplates.Add(this.TextCell23);
            this.SelectedPick.CellTemplates.Add(this.TextCell24);
            this.SelectedPick.CellTemplates.Add(this.TextCell25);
            this.SelectedPick.CellTemplates.Add(this.m_PickBtnPick);
            this.SelectedPick.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Moccasin, Resco.Controls.AdvancedList.FillDirection.Horizontal);
            this.SelectedPick.Height = 88;
            this.SelectedPick.Name = "SelectedPick";
            // 
            // TextCell19
            // 
            this.TextCell19.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell19.CellSource.ColumnName = "NrDoc";
            this.TextCell19.DesignName = "TextCell19";
            this.TextCell19.ForeColor = System.Drawing.Color.Black;
            this.TextCell19.FormatString = "NrDoc.      :{0}";
            this.TextCell19.Location = new System.Drawing.Point(5, 5);
            this.TextCell19.Name = "m_NrDoc";
            this.TextCell19.Size = new System.Drawing.Size(171, 16);
            this.TextCell19.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell21
            // 
            this.TextCell21.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell21.CellSource.ColumnName = "Obs";
            this.TextCell21.DesignName = "TextCell21";
            this.TextCell21.ForeColor = System.Drawing.Color.Black;
            this.TextCell21.FormatString = "Obs.           :{0}";
            this.TextCell21.Location = new System.Drawing.Point(5, 69);
            this.TextCell21.Name = "m_Obs";
            this.TextCell21.Size = new System.Drawing.Size(235, 17);
            this.TextCell21.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // TextCell22
            // 
            this.TextCell22.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell22.CellSource.ColumnName = "DtDocum";
            this.TextCell22.DesignName = "TextCell22";
            this.TextCell22.FormatString = "Data Doc.  :{0}";
            this.TextCell22.Location = new System.Drawing.Point(5, 19);
            this.TextCell22.Name = "m_DtDoc";
            this.TextCell22.Size = new System.Drawing.Size(171, 17);
            // 
            // TextCell23
            // 
            this.TextCell23.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell23.CellSource.ColumnName = "DtLimite";
            this.TextCell23.DesignName = "TextCell23";
            this.TextCell23.FormatString = "Data Venc. :{0}";
            this.TextCell23.Location = new System.Drawing.Point(5, 36);
            this.TextCell23.Name = "m_DtLim";
            this.TextCell23.Size = new System.Drawing.Size(171, 17);
            // 
            // TextCell24
            // 
            this.TextCell24.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell24.CellSource.ColumnName = "NrArm";
            this.TextCell24.DesignName = "TextCell24";
            this.TextCell24.FormatString = "Arm.:{0}";
            this.TextCell24.Location = new System.Drawing.Point(175, 5);
            this.TextCell24.Name = "m_Arm";
            this.TextCell24.Size = new System.Drawing.Size(65, 16);
            // 
            // TextCell25
            // 
            this.TextCell25.CellSource.ColumnName = "AI_Terc";
            this.TextCell25.DesignName = "TextCell25";
            this.TextCell25.FormatString = "Terceiro      : {0}";
            this.TextCell25.Location = new System.Drawing.Point(5, 52);
            this.TextCell25.Name = "m_AI_Terc";
            this.TextCell25.Size = new System.Drawing.Size(235, 17);
            // 
            // m_PickBtnPick
            // 
            this.m_PickBtnPick.DesignName = "m_PickBtnPick";
            this.m_PickBtnPick.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_PickBtnPick.ImageDefault")));
            this.m_PickBtnPick.ImagePressed = ((System.Drawing.Image)(resources.GetObject("m_PickBtnPick.ImagePressed")));
            this.m_PickBtnPick.Location = new System.Drawing.Point(176, 20);
            this.m_PickBtnPick.Name = "m_BtnPick";
            this.m_PickBtnPick.Selectable = true;
            this.m_PickBtnPick.Size = new System.Drawing.Size(-1, 32);
            // 
            // m_CMBtnMore
            // 
            this.m_CMBtnMore.MenuItems.Add(this.m_CMBtnMoreSend);
            this.m_CMBtnMore.MenuItems.Add(this.menuItem1);
            this.m_CMBtnMore.MenuItems.Add(this.m_CMBtnMoreCodGuiaTransp);
            this.m_CMBtnMore.MenuItems.Add(this.menuItem2);
            this.m_CMBtnMore.MenuItems.Add(this.m_CMBtnMoreDelete);
            this.m_CMBtnMore.Popup += new System.EventHandler(this.OnCMBtnMore);
            // 
            // m_CMBtnMoreCodGuiaTransp
            // 
            this.m_CMBtnMoreCodGuiaTransp.Text = "Código AT";
            this.m_CMBtnMoreCodGuiaTransp.Click += new System.EventHandler(this.OnCMBtnMoreCodGuiaTransp);
            // 
            // m_CMBtnMoreDelete
            // 
            this.m_CMBtnMoreDelete.Text = "Apagar";
            this.m_CMBtnMoreDelete.Click += new System.EventHandler(this.OnCMBtnMoreDelete);
            // 
            // m_CMBtnMoreSend
            // 
            this.m_CMBtnMoreSend.Text = "Exportar";
            this.m_CMBtnMoreSend.Click += new System.EventHandler(this.OnCMBtnMoreSend);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "-";
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "-";
            // 
            // Form_DocHdr_List
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_advList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_DocHdr_List";
            this.Text = "DocFch";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_DocFch_Closing);
            this.ResumeLayout(false);
        }


        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="tpdoc"></param>
        /// <param name="aiCli"></param>
        /// <param name="design"></param>
        /// <param name="ctx"></param>
        public Form_DocHdr_List(long tpdoc, long aiCli, string design, Ctx ctx)
            : base(design == null ? "" : design)
        {
            // The wait cursor covers the database loads and the first list reload, and is restored
            // after BindDataHdr.
            Cursor.Current = Cursors.WaitCursor;

            // The passed context is stored first so that a nonzero client id can override it right
            // after.
            m_ctx = ctx;
            m_db.OpenConnection();
            m_TpDoc = tpdoc;
            m_TercID = aiCli;
            // Any nonzero aiCli forces Ctx.Cli whatever ctx was passed, including Pick;
            // InitComponent then builds the client-filtered query and uses the normal Selected
            // template.
            if (m_TercID != 0)
            {
                m_ctx = Ctx.Cli;
            }

            // True for entry documents or supplier orders; it switches the third-party label to
            // supplier, makes GetTerc read NrFor instead of NrCli, and can hide the total.
            m_isDocEntrada = Docum.IsDocEntrada((uint)m_TpDoc) || Docum.IsDocEncForn((uint)m_TpDoc);
            m_DocTpDoc = new DocTpDoc(m_db);
            // The same key is given as lower and upper bound, so only the record of this document
            // type is loaded.
            object[] vKey = new object[] { m_TpDoc };
            m_DocTpDoc.Load(DocBase.TIndex.TBLTpDoc_PK_TpDoc, vKey, vKey);
            m_TpDocRecord = m_DocTpDoc.First();
            // Trace.Assert reports a missing series without stopping; InitComponent and the menus
            // go on to read m_TpDocRecord, so a record is expected at this point.
            System.Diagnostics.Trace.Assert(m_TpDocRecord != null, "Série de documento inexistente");

            // Designer setup must run before InitComponent, which changes templates, cells and
            // menu items created here.
            InitializeComponent();

            // Runs after m_ctx and m_TpDocRecord are set, because it reads both to configure
            // buttons, templates and the query.
            InitComponent();

            // First load of the list; with -1 no row is made active.
            BindDataHdr(-1);

            Cursor.Current = Cursors.Default;

        }


        /// <summary>
        /// Init do formulario
        /// </summary>
        private void InitComponent()
        {
            // Hands the toolbars, keyboard panel and list to the base form's SetChildIndex, with
            // the list placed last.
            SetChildIndex(new Control[] { this.m_tBarWinMenuTop, this.m_tBarWinMenuBottom, this.m_PnKB, this.m_advList});

            // Stores the list in the base field and replaces the designer's hidden 5-pixel
            // scrollbar with a visible 10-pixel one.
            m_advL = m_advList;
            m_advL.ScrollbarWidth = 10;
            m_advL.ShowScrollbar = true;

            HideTBarWinMenuBottomKBIcon();
            // In Pick and CliView both bottom items are blanked and disabled, so no document can
            // be created or exported from those views.
            if (m_ctx == Ctx.Pick)
            {
                m_iLeft.Text = string.Empty;
                m_iLeft.Enabled = false;
                m_iRight.Text = string.Empty;
                m_iRight.Enabled = false;
            }
            else if (m_ctx == Ctx.CliView)
            {
                m_iLeft.Text = string.Empty;
                m_iLeft.Enabled = false;
                m_iRight.Text = string.Empty;
                m_iRight.Enabled = false;
            }
            else
            {
                // In the other contexts the left item creates a document and the right one exports
                // all; the privilege checks below can still disable either.
                SetLeftBottomItem("m_NewDoc", "Criar Doc.");
                SetRightBottomItem("m_SendAll", "Exportar Todos");
            }
            // The keyboard item stays visible but is disabled and has no image.
            m_iKB.Visible = true;
            m_iKB.Enabled = false;
            m_iKB.ImageDefault = null;
            m_iKB.ImagePressed = null;

            // Template indexes follow the order of the Templates collection; SelectedPick is 2, so
            // the pick template must sit at that position.
            m_advL.TemplateIndex = (int)TemplateIndex.Normal;
            // Pick mode shows the pick template for the selected row; every other mode shows the
            // button-bar template.
            if (m_ctx == Ctx.Pick)
                m_advL.SelectedTemplateIndex = (int)TemplateIndex.SelectedPick;
            else
                m_advL.SelectedTemplateIndex = (int)TemplateIndex.Selected;

            #region [Privilegios a aplicar]
            //Nao pode criar novo doc
            if (TBLTpDoc.NaoPodeCriarDoc((ulong)m_TpDocRecord.FlagAcesso))
            {
                // Without the create privilege the left bottom item is disabled.
                m_iLeft.Text = string.Empty;
                m_iLeft.Enabled = false;
            }
            //Nao pode exportar novo doc
            if (TBLTpDoc.NaoPodeExportarDoc((ulong)m_TpDocRecord.FlagAcesso))
            {
                m_iRight.Text = string.Empty;
                m_iRight.Enabled = false;
            }
            //Nao pode destruir novo doc
            if (TBLTpDoc.NaoPodeDestruirDoc((ulong)m_TpDocRecord.FlagAcesso))
            {
                // OnCMBtnMore recomputes this same privilege on every popup, so this setting
                // matters only until the menu is first opened.
                m_CMBtnMoreDelete.Enabled = false;
            }
            //Nao pode enviar novo doc
            if (TBLTpDoc.NaoPodeExportarDoc((ulong)m_TpDocRecord.FlagAcesso))
            {
                m_CMBtnMoreSend.Enabled = false;
            }
            if (TBLTpDoc.NaoPodeImprimirDoc((ulong)m_TpDocRecord.FlagAcesso))
            {
                // Print and sign are switched off on the template cells, so the change applies to
                // every selected row; sign is reconsidered per row in m_advL_RowSelect.
                SelBtnPrint.Enabled = false;
                SelBtnPrint.Visible = false;
            }
            if (!m_TpDocRecord.IsDocCertificado())
            {
                // Only certified document types can be signed.
                SelBtnSign.Enabled = false;
                SelBtnSign.Visible = false;
            }
            #endregion


            // The label is written into the cell named m_AI_Terc of the normal template and of
            // whichever selected template was chosen above, so in Pick mode TextCell25 receives
            // it.
            string sAI_Terc = m_isDocEntrada ? "Fornecedor:{0}" : "Cliente       :{0}";
            ((Resco.Controls.AdvancedList.TextCell)m_advL.Templates[m_advL.TemplateIndex].CellTemplates["m_AI_Terc"]).FormatString= sAI_Terc;
            ((Resco.Controls.AdvancedList.TextCell)m_advL.Templates[m_advL.SelectedTemplateIndex].CellTemplates["m_AI_Terc"]).FormatString = sAI_Terc;

            //Prepara dados
            string qry = (m_ctx == Ctx.Cli) ? TBLDocHdr.QryListDoc((int)m_TpDoc, m_TercID) : TBLDocHdr.QryListDoc((int)m_TpDoc);

            // Adiciona uma ligacao à BD e a query para o advanced list
            m_advL.DbConnector.Command = new System.Data.SqlServerCe.SqlCeCommand(qry,
                new System.Data.SqlServerCe.SqlCeConnection(new ConnStr(PDARegistry.DBPathFull).ConnString));

            // m_advL already holds this list; the RowSelect handler is attached here so that
            // selected rows adjust their buttons.
            m_advL = m_advList;
            m_advL.RowSelect += new Resco.Controls.AdvancedList.RowEventHandler(this.m_advL_RowSelect);

            // Only template 1, the button-bar template, holds m_TotDoc, so for entry documents the
            // total is hidden there when the user lacks cost-price permission.
            if (m_isDocEntrada)
                if (!Program.CurrUser.IsPrcCustoEnabled())
                    m_advL.Templates[1].CellTemplates["m_TotDoc"].Visible = false;

        }

        /// <summary>
        /// Handles the bottom bar; a negative index means nothing was chosen and is ignored.
        /// </summary>
        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
                return;

            switch ((TBarBottom)m_tBarWinMenuBottom.SelectedIndex)
            {
                //Cria novo doc
                case TBarBottom.iLeft:
                    // Left item creates a document; the list is reloaded inside CriaDocumento.
                    CriaDocumento();
                    break;
                //Exportar todos os documentos
                case TBarBottom.iRight:
                    // Export-all is skipped when the list has no rows.
                    if (m_advL.DataRows.Count < 1)
                        return;
                    EnviaTodosDocumentos();
                    break;
                //Escreve caracteres
                case TBarBottom.iKB:
                //Define outras teclas que nao as definidas no menu (ex. teclas +)
                default:
                    // The keyboard item falls through to default, so it and any unknown index go
                    // to the base handler.
                    base.m_tBarWinMenuBottom_ItemEntered(sender, e);
                    break;


            }
        }

        /// <summary>
        /// Cria documento
        /// </summary>
        private void CriaDocumento()
        {
            // Default date for the new header: the DtDocum of the newest non-deleted document of
            // this type, or the type's LastDateDoc when none exists.
            long dtAsDefaultForHdr = 0;
            using (DocHdr doc = new DocHdr(m_db))
            {
                // Bounds 0 to long.MaxValue cover every document number of this type in the
                // TpDoc+NrDoc index.
                object[] vKey1 = new object[] { m_TpDoc, 0 };
                object[] vKey2 = new object[] { m_TpDoc, long.MaxValue };
                doc.Load(DocBase.TIndex.TBLDocHdr_IX_TpDocNrDoc, vKey1, vKey2);
                
                TBLDocHdr.Record hdr = null;

                // Walks backwards from the highest number, skipping headers whose Deleted is
                // nonzero; for example, if numbers 12 and 11 are deleted and 10 is not, the date
                // of 10 is used.
                hdr = doc.Last();
                while (hdr != null)
                {
                    if (hdr.Deleted != 0)
                    {
                        
                    }
                    else
                        break;
                    hdr = doc.Prev();
                }

                // hdr is null when every header is deleted or the type has none, which falls back
                // to the type record's date.
                if(hdr != null)
                    dtAsDefaultForHdr = hdr.DtDocum;
                else
                    dtAsDefaultForHdr = m_TpDocRecord.LastDateDoc;
            }

            // A zero document id opens Form_DocLan on a new document for this type and third
            // party.
            using (Form_DocLan frm = new Form_DocLan(m_TpDoc, 0, dtAsDefaultForHdr, m_TercID))
            {
                frm.ShowDialog();
                int index = 0;
                // After the dialog the list is reloaded with row 0 active.
                BindDataHdr(index);
            }
        }

        /// <summary>
        /// Exporta todos os documentos
        /// </summary>
        private void EnviaTodosDocumentos()
        {
            // Two confirmations are asked, the second a critical one, because the message states
            // the documents are removed after sending.
            if (!MsgBox.YesAnswer("Exportar todos os documentos?"))
                return;

            if (!MsgBox.YesAnswer_Critical("Os documentos serão eliminados depois do envio.Continuar?"))
                return;

            // Form_Sync is always released through Quit in the finally block, even if sending
            // throws.
            Form_Sync frm = new Form_Sync(true, this);
            try
            {
                frm.FlagAutoExport = true;
                // Sends every document of the type across the number range 0 to Int64.MaxValue
                // while FlagAutoExport is set.
                frm.SendAllDocumentos(m_TpDoc, true, 0, Int64.MaxValue, false);
                BindDataHdr(-1);
                // Messages collected during the export are shown as text; when there are none a
                // plain completion message is shown.
                if (null != frm.AutoSyncMsg && frm.AutoSyncMsg.Length > 0)
                {
                    pt.belsavia.mobile.lib.MBox.MsgBox.ShowText(this, "Exportação de documentos", frm.AutoSyncMsg.ToString());
                }
                else
                    MsgBox.Info("Concluído.");
                frm.FlagAutoExport = false;
            }
            finally
            {
                frm.Quit();
            }
        }

        #region TBarWinMenuBottom
        private void advList_BtnClick(object sender, Resco.Controls.AdvancedList.CellEventArgs e)
        {
            // Clicks with no selected row are ignored.
            if (m_advL.SelectedRow.Index == -1)
                return;

            // Column 0 of the row is the document id given to edit, sign, print and pick.
            long aiDoc = Convert.ToInt64(m_advL.SelectedRow[0]);

            switch (e.Cell.Name)
            {
                //Assinar
                case "m_BtnSign":
                    {
                        SignDocument(aiDoc);
                        return;
                    }
                //Editar
                case "m_BtnEdit":
                    {
                        // Opens the existing document; the date argument 0 is passed only when
                        // creating.
                        using (Form_DocLan frm = new Form_DocLan(m_TpDoc, aiDoc, 0, m_TercID))
                        {

                            frm.ShowDialog();
                            int rowIndex = e.RowIndex;
                            // Reloads keeping the clicked row active, or row 0 when the editor
                            // reports that all rows were deleted.
                            BindDataHdr(frm.AllRowsDeleted ? 0 : rowIndex);
                        }
                        break;
                    }
                //Imprimir
                case "m_BtnPrint":
                    {
                        PrintDoc_Click(aiDoc);
                        return;
                    }
                //Button Pick
                case "m_BtnPick":
                    {
                        // In Pick mode the chosen id is published and setting DialogResult closes
                        // the modal form with OK.
                        AiDocSelected = aiDoc;
                        DialogResult = DialogResult.OK;
                        return;
                    }
                //Mais opçoes
                case "m_BtnMore":
                    {
                        // The menu is attached only for the Show call and detached right after;
                        // the null check skips the click while a menu is still attached.
                        if(m_advList.ContextMenu == null)
                        {
                            m_advList.ContextMenu = m_CMBtnMore;
                            m_advList.ContextMenu.Show(m_advL, SelBtnMore.Location);
                            m_advList.ContextMenu = null;
                        }
                        break;
                    }
            }
        }
        #endregion

        /// <summary>
        /// Apaga documento
        /// </summary>
        /// <param name="aidoc"></param>
        /// <param name="motivoAnulacao">Se estiver a zero indica que pretende apagar o documento. Caso contrario anula</param>
        private void DeleteDocumento(long aidoc, short motivoAnulacao)
        {
            // motivoAnulacao 0 means delete, and any other value means annul with that reason; the
            // prompt follows the same rule.
            if (!MsgBox.YesAnswer_Critical(motivoAnulacao == 0 ? "Apagar o documento?":"Anular o documento?"))
                return;

            Cursor.Current = Cursors.WaitCursor;
            // Runs under a wait cursor because it may touch current-account entries, child
            // documents and payments.
            bool bOk = DoDeleteDoc(aidoc, motivoAnulacao);
            Cursor.Current = Cursors.Default;
            if (bOk)
            {
                BindDataHdr(-1);
                MsgBox.Info(motivoAnulacao == 0 ? "O documento foi apagado com sucesso." : "O documento foi anulado com sucesso.");
            }
            else
            {
                // The list is reloaded on failure too, since DoDeleteDoc can already have removed
                // current-account data before failing.
                BindDataHdr(-1);
            }
        }
        /// <summary>
        /// Envia documento
        /// </summary>
        /// <param name="tpdoc"></param>
        /// <param name="nrdoc"></param>
        private void EnviaDocumento(long tpdoc, long nrdoc)
        {
            // Form_Sync is released by Quit in finally whatever SendAllDocumentos does.
            Form_Sync sync = new Form_Sync(true, this);
            try
            {
                // Passing nrdoc as both bounds sends just that one value; the second argument is
                // false here and true in the export-all path.
                int ec = sync.SendAllDocumentos(tpdoc, false, nrdoc, nrdoc, false);
                // The list is reloaded and success shown only for a zero result code.
                if (ec == 0)
                {
                    BindDataHdr(-1);
                    MsgBox.Info("Documento enviado");
                }
            }
            finally
            {
                sync.Quit();
            }
        }
        /// <summary>
        /// Assina o documento
        /// </summary>
        /// <param name="aidoc"></param>
        private void SignDocument(long aidoc)
        {

            // Payment is checked on the shared connection before signing; this loader is disposed
            // before DoSignDocument opens its own connection.
            using (DocHdr hdr = new DocHdr(m_db))
            {
                object[] vKey1 = new object[] { aidoc };
                hdr.Load(DocBase.TIndex.TBLDocHdr_PK_AI_Doc, vKey1, vKey1);

                TBLDocHdr.Record hrec = hdr.First();
                if (hrec == null)
                {
                    MsgBox.Info("Erro: Documento inexistente");
                    return;
                }

                // Payment is required only when the document has a current account and its type
                // demands payment.
                if (hdr.HasCCorrente() && hdr.TpDocRecord.PaymentRequired())
                {
                    bool bIsPago = hdr.IsPago();
                    // A nonzero unpaid total opens the payment dialog, and signing stops if
                    // payment does not complete; with a zero total only a notice is shown and
                    // signing continues.
                    if (hrec.TotDoc != 0)
                    {
                        if (!bIsPago)
                        {
                            MsgBox.Info("O documento não está pago.");
                            if (!Form_DocLan.PayDocument(m_db, hdr, null))
                            {
                                return;
                            }
                            MsgBox.Info("Documento pago.");
                        }
                    }
                    else
                        MsgBox.Info("O documento não está pago.\nNão é possível efectuar o pagamento no valor de 0.00.");
                    
                }
            }

            // Signing needs its own critical confirmation after any payment step.
            if (MsgBox.YesAnswer_Critical("Assinar o documento?"))
            {
                if (DoSignDocument(aidoc))
                {
                    // Reloads keeping the selected row active so the signed state shows on the
                    // same row.
                    BindDataHdr(m_advL.SelectedRow.Index);
                    MsgBox.Info("Documento actualizado."); 
                }
            }
        }
        /// <summary>
        /// Assinatura do documento
        /// </summary>
        /// <param name="aidoc"></param>
        /// <returns></returns>
        private bool DoSignDocument(long aidoc)
        {
            // Uses a separate connection so the signing steps run inside its own transaction
            // scope.
            using (BD_Base dbH = new BD_Base(PDARegistry.DBPathFull))
            {
                Cursor.Current = Cursors.WaitCursor;
                dbH.OpenConnection();
                // The lambda's true or false is returned by TransactionScope as this method's
                // result.
                BD_Base.TransactionMethod startTransaction = () =>
                {
                    using (DocHdr doc = new DocHdr(dbH))
                    {
                        //doc
                        object[] vKey1 = new object[] { aidoc };
                        doc.Load(DocBase.TIndex.TBLDocHdr_PK_AI_Doc, vKey1, vKey1);

                        TBLDocHdr.Record aoHdr = doc.First();

                        // Update() must give back a header record before SignDocument runs; with
                        // null, bOk stays false and the loader's ErrMsg is shown.
                        aoHdr = doc.Update();
                        System.Diagnostics.Trace.Assert(aoHdr != null, "[Form_DocHdr_List.SignDocument] HeaderRecord não pode ser nulo.");

                        // Actualiza-se o documento de movimentos
                        bool bOk = aoHdr != null;
                        if (bOk)
                        {
                            long nrDoc, aiDocSon;
                            string assinaturaDoc = string.Empty;
                            // SignDocument reports through nrDoc and aiDocSon a stock document it
                            // generated; both nonzero means one was created and is shown decoded.
                            bOk = doc.SignDocument(out nrDoc, out aiDocSon, ref assinaturaDoc);
                            if (bOk && nrDoc != 0 && aiDocSon != 0)
                                MsgBox.Info(string.Format("Foi gerado o documento de stock {0}.", Docum.Decode((uint)nrDoc, (ulong)aiDocSon)));
                        }
                        // The cursor is restored inside the lambda before any error message is
                        // shown.
                        Cursor.Current = Cursors.Default;
                        if (bOk)
                            return true;
                        MsgBox.Err(doc.ErrMsg);
                        return false;
                    }
                };
                return dbH.TransactionScope(startTransaction);
            }
        }
        /// <summary>
        /// apaga documento
        /// </summary>
        /// <param name="aidoc"></param>
        /// <param name="motivoAnulacao">Se estiver a zero indica que pretende apagar o documento. Caso contrario anula</param>
        /// <returns></returns>
        private bool DoDeleteDoc(long aidoc, short motivoAnulacao)
        {
            using (DocHdr aoDoc = new DocHdr(m_db))
            {
                object[] vKey1 = new object[] { aidoc };
                aoDoc.Load(DocBase.TIndex.TBLDocHdr_PK_AI_Doc, vKey1, vKey1);

                TBLDocHdr.Record aoHdr = aoDoc.First();
                // The assert only reports; the checks below read aoDoc and its type record.
                System.Diagnostics.Trace.Assert(aoHdr != null, "[FormDocHdr_List.advList_BtnClick] HdrRecord não pode ser nulo.");

                //Verifica se documento pode ser apagado
                //Assinados
                if (aoDoc.TpDocRecord.IsDocCertificado() && motivoAnulacao == 0)
                {
                    if (aoDoc.IsSigned())
                    {
                        MsgBox.Err("Não é permitido apagar documento assinado.");
                        return false;
                    }
                    //So pode-se apagar o ultimo documento da Serie
                    if (!aoDoc.IsLastFromThisTypeDoc())
                    {
                        MsgBox.Err("So é permitido apagar o último documento");
                        return false;
                    }
                }

                //Tem algum pagamento associado
                decimal totPago = 0;
                // An existing payment needs confirmation and must be a direct one-to-one payment,
                // otherwise nothing is changed and false is returned.
                if (aoDoc.TemPagamento(ref totPago))
                {
                    if (!MsgBox.YesAnswer_Critical(string.Format("Este documento já tem pagamento no valor de {0:0.00}. O pagamento será eliminado.Confirma?", totPago)))
                    {
                        return false;
                    }
                    //Verifica se é de 1 doc para 1 doc de pagamento
                    if (!aoDoc.TemPagamentoDireto())
                    {
                        MsgBox.Info("O pagamento não é de 1 recibo para 1 fatura. O desrelacionamento deve ser feito manualmente.");
                        return false;
                    }
                }

                // Apaga-se doc corrente. Documento filho e operaçoes de stock
                if (aoDoc.HasCCorrente())
                {
                    // Result codes 0 and -2 pass silently; any other code shows ErrMsg but
                    // processing continues to the annul or delete step.
                    int ec = aoDoc.DeleteCCorrente();
                    if (ec != 0 && ec != -2)
                    {
                        MsgBox.Info(aoDoc.ErrMsg);
                    }
                }

                // A nonzero reason annuls the document and keeps it; zero deletes it as a user
                // deletion.
                if (motivoAnulacao != 0)
                {
                    if (!aoDoc.AnulaDoc(motivoAnulacao))
                    {
                        MsgBox.Err(aoDoc.ErrMsg);
                        return false;
                    }
                }
                else if (!aoDoc.Delete(DocBase.DeleteMode.ByUser))
                {
                    MsgBox.Err(aoDoc.ErrMsg);
                    return false;
                }
            }
            // Reached only when the annul or delete step succeeded.
            return true;
        }

        /// <summary>
        /// Coloca os dados de docum hdr na lista
        /// </summary>
        /// <param name="activeindex"></param>
        /// <returns></returns>
        public Resco.Controls.AdvancedList.Mapping BindDataHdr(int activeindex)
        {
            // Reload re-runs the DbConnector command set in InitComponent, and each fetched row
            // passes through m_advList_ValidateData.
            Resco.Controls.AdvancedList.Mapping mapping =  m_advL.Reload();
                 
            // The requested index is applied only when rows exist; an empty list always gets -1,
            // and passing -1 with rows leaves no row active.
            m_advL.ActiveRowIndex = m_advL.DataRows.Count > 0 ? activeindex : -1;
            
            return mapping;
        }

        /// <summary>
        /// Fecho da form
        /// </summary>
        private void Form_DocFch_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Each resource is disposed only if present and not yet disposed, then the field is
            // nulled, so a repeated Closing does nothing.
            if (null != m_advL && !m_advL.IsDisposed)
            {
                m_advL.DataRows.Clear();
                m_advL.Dispose();
                m_advL = null;
            }

            if (null != m_DocTpDoc && !m_DocTpDoc.IsDisposed)
            {
                m_DocTpDoc.Dispose();
                m_DocTpDoc = null;
            }
            if (null != m_db && !m_db.IsDisposed)
            {
                m_db.Dispose();
                m_db = null;
            }
        }

        /// <summary>
        /// Capta keydown
        /// </summary>
        private void m_advList_KDown(object sender, KeyEventArgs e)
        {
            // Forwards list key presses to the base handler, which works on m_advL.
            m_advL_KeyDown(sender, e);
        }

        /// <summary>
        /// Runs per fetched row before display and replaces raw numbers with text in the same row
        /// cells.
        /// </summary>
        private void m_advList_ValidateData(object sender, Resco.Controls.AdvancedList.ValidateDataArgs e)
        {
            long lDateValue = 0, timeValue = 0;
            string sDate = "";
            try
            {
                // A zero in column 32 is shown as an empty cell.
                if ((int)e.DataRow[32] == 0)
                    e.DataRow[32] = "";

                //populate list with dates instead of numbers
                lDateValue = (long)e.DataRow[30]; // DtCri
                // Dates are stored as yyyyMMdd numbers, padded to eight digits, parsed, then shown
                // as yyyy-MM-dd; zero becomes an empty string.
                if (lDateValue != 0)
                {
                    sDate = lDateValue.ToString("00000000");
                    e.DataRow[30] = System.DateTime.ParseExact(sDate, "yyyyMMdd", m_FFormatProvider).ToString("yyyy-MM-dd");
                }
                else
                    e.DataRow[30] = "";
                timeValue = (long)e.DataRow[31]; //HoraCri
                if (timeValue != 0)
                {
                    // Times are HHmmss numbers padded to six digits; for example 93005 becomes
                    // "093005" and then "09:30:05".
                    string sTime = timeValue.ToString("000000");
                    e.DataRow[31] = System.DateTime.ParseExact(sTime, "HHmmss", m_FFormatProvider).ToString("HH:mm:ss");
                }
                else
                    e.DataRow[31] = "";

                //populate list with dates instead of numbers
                lDateValue = (long)e.DataRow[2]; // DtLimite
                if (lDateValue != 0)
                {
                    sDate = lDateValue.ToString("00000000");
                    e.DataRow[2] = System.DateTime.ParseExact(sDate, "yyyyMMdd", m_FFormatProvider).ToString("yyyy-MM-dd");
                }
                else
                    e.DataRow[2] = "";

                //populate list with dates instead of numbers
                lDateValue = (long)e.DataRow[3]; // DtDocum
                if (lDateValue != 0)
                {
                    sDate = lDateValue.ToString("00000000");
                    e.DataRow[3] = System.DateTime.ParseExact(sDate, "yyyyMMdd", m_FFormatProvider).ToString("yyyy-MM-dd");
                }
                else
                    e.DataRow[3] = "";

                //populate list with terc number instead of ai_terc
                e.DataRow[1] = GetTerc((long)e.DataRow[1]);

            }
            catch (System.Exception ex)
            {
                // Any parse or cast error shows a message; cells converted before the error keep
                // their new text.
                MsgBox.Err(ex.Message);
            }
        }

        /// <summary>
        /// Builds the third-party label with two scalar queries on TBL_Terc for every row; with
        /// aiterc 7 and a client list the first query is "SELECT TOP (1) NrCli FROM TBL_Terc WHERE
        /// AI_Terc=7;".
        /// </summary>
        private string GetTerc(long aiterc)
        {
            string sQry = string.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3};",
                "TBL_Terc", m_isDocEntrada ? "NrFor" : "NrCli", "AI_Terc", aiterc);

            long nrCli = m_db.ExecuteScalar<long>(sQry);

            sQry = string.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3};",
                "TBL_Terc", "Nome", "AI_Terc", aiterc);

            string nomeCli = m_db.ExecuteScalar<string>(sQry);

            // The result reads number, " - ", name, for example "15 - " followed by the name.
            return "" + nrCli + " - " + nomeCli;
        }

        /// <summary>
        /// Row select event
        /// </summary>
        private void m_advL_RowSelect(object sender, Resco.Controls.AdvancedList.RowEventArgs e)
        {
            // Only the button-bar template is adjusted; the pick template has no such buttons.
            if (m_advL.SelectedTemplateIndex == (int)TemplateIndex.Selected)
            {
                 // Colour and Edit text are reset on each selection because the template cells are
                 // shared by all rows.
                 SelCellButtonBar.BackColor = Color.FromArgb(255, 230, 179);
                 SelBtnEdit.Text = "Editar";
                   if (!m_TpDocRecord.IsDocCertificado())
                    {
                        SelBtnSign.Enabled = false;
                        SelBtnSign.Visible = false;
                    }
                    else
                    {
                        // In certified types an empty column 29 keeps Sign available; a value
                        // there hides Sign and turns Edit into "Consultar".
                        if (string.IsNullOrEmpty(Convert.ToString(e.DataRow[29])))
                        {
                            SelBtnSign.Enabled = true;
                            SelBtnSign.Visible = true;
                        }
                        else
                        {
                            SelBtnSign.Enabled = false;
                            SelBtnSign.Visible = false;
                            SelBtnEdit.Text = "Consultar";

                            // A nonzero column 37 paints the button bar red.
                            if (Convert.ToInt16(e.DataRow[37]) != 0)
                            {
                                SelCellButtonBar.BackColor = Color.FromArgb(255, 0, 0);
                            }

                        }
                    }
            }
        }

        /// <summary>
        /// Imprime doc
        /// </summary>
        /// <param name="aidoc"></param>
        private void PrintDoc_Click(long aidoc)
        {
            if (!MsgBox.YesAnswer("Imprimir o documento?"))
                return;

            // Printing uses its own connection, which is disposed when printing ends.
            using (BD_Base bd = new BD_Base(PDARegistry.DBPathFull))
            {
                bd.OpenConnection();
                // The layout file is the type's PosDef plus ".DEF" in the form definition
                // directory.
                string printFilePath = PDAConst.GetFormDefDirectory() + "\\" + m_TpDocRecord.PosDef + ".DEF";
                string printFileImgPath = PDAConst.GetFormImageDirectory();
                Print print = new Print(bd, this.Handle, PDARegistry.GetPrinterType(),
                    true, printFilePath, printFileImgPath);
                // PrintDoc returns 0 on success; any other value shows the printer's LastError.
                if (print.PrintDoc(aidoc) == 0)
                {
                    MsgBox.Info("Impressão efectuada com sucesso.");
                }
                else
                {
                    MsgBox.Err(print.LastError);
                }
            }
        }
        /// <summary>
        /// Evento
        /// </summary>
        private void OnCMBtnMore(object sender, EventArgs e)
        {
            //Reset do menu
            m_CMBtnMoreCodGuiaTransp.Enabled = false;
            //Nao pode destruir doc.Defini este valor por defeito
            if (TBLTpDoc.NaoPodeDestruirDoc((ulong)m_TpDocRecord.FlagAcesso))
            {
                m_CMBtnMoreDelete.Enabled = false;
            }
            else
                m_CMBtnMoreDelete.Enabled = true;
            m_CMBtnMoreDelete.Text = "Apagar";

            if (m_TpDocRecord != null && m_TpDocRecord.IsDocCertificado())
            {

                // The AT code item depends on the type allowing it, and is disabled again below
                // when column 29 of the active row is empty.
                m_CMBtnMoreCodGuiaTransp.Enabled = m_TpDocRecord.CanGetGuiaTransp();
                string ftcert = Convert.ToString(m_advL.DataRows[m_advL.ActiveRowIndex][29]);
                if (!string.IsNullOrEmpty(ftcert))
                {
                    // A value in column 29 turns the delete item into annul, and a nonzero column
                    // 37 disables it and ends the handler.
                    m_CMBtnMoreDelete.Text = "Anular";
                    short motivoAnul = Convert.ToInt16(m_advL.DataRows[m_advL.ActiveRowIndex][37]);
                    if (motivoAnul != 0)
                    {
                        m_CMBtnMoreDelete.Enabled = false;
                        return;
                    }
                }
                else
                {
                    m_CMBtnMoreCodGuiaTransp.Enabled = false;
                }
            }
        }

        private void OnCMBtnMoreCodGuiaTransp(object sender, EventArgs e)
        {
            // This handler and the Send item read the document id from column 6, whereas edit,
            // sign and delete use column 0.
            long aidoc = Convert.ToInt64(m_advL.SelectedRow[6]);
            string msg = m_advL.SelectedRow[38].ToString();
            // When column 38 already holds a code it is only shown and no request is made.
            if (!string.IsNullOrEmpty(msg))
            {
                MessageBox.Show(msg, "Código AT", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            if (!MsgBox.YesAnswer("Obter o código AT?"))
                return;

            Form_Sync sync = new Form_Sync(true, this);
            try
            {
                // A zero result reloads the list keeping the active row and reports success.
                int ec = sync.GetCodAT(m_TpDoc, aidoc);
                if (ec == 0)
                {
                    BindDataHdr(m_advL.ActiveRowIndex);
                    MsgBox.Info("Código importado com sucesso.");
                }
            }
            finally
            {
                sync.Quit();
            }
        }
        /// <summary>
        /// Apaga o documento
        /// </summary>
        private void OnCMBtnMoreDelete(object sender, EventArgs e)
        {
            long aiDoc = Convert.ToInt64(m_advL.SelectedRow[0]);
            string ftcert = Convert.ToString(m_advL.SelectedRow[29]);

            // The same column 29 test as in OnCMBtnMore: empty means delete with reason 0,
            // otherwise annul with reason 1.
            short motivoAnul = string.IsNullOrEmpty(ftcert) ? (short)0 : (short)1;
            DeleteDocumento(aiDoc, motivoAnul);
        }

        private void OnCMBtnMoreSend(object sender, EventArgs e)
        {
            // Column 6 is passed as the number range for a single-document send.
            long aiDoc = Convert.ToInt64(m_advL.SelectedRow[6]);
            EnviaDocumento(m_TpDoc, aiDoc);
        }
    }
}
