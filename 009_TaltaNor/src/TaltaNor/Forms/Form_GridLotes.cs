/*
 * Edits the detail lines (serial number, lot, expiry date and quantities) of one receipt record
 * for a single article, writing each finished line to the database and keeping the record's Qtd
 * and QtdAlt totals in step. The article's flag bits decide which columns get width and which
 * column is the key that is typed first on the last, empty insertion row; serial number outranks
 * lot, which outranks expiry date. On Load the columns are configured and the stored lines read;
 * each finished cell edit then arrives through the grid's TextBoxEdit event. A key edit looks up a
 * matching stored line and keeps it in m_itemDt, and a completed line is then inserted or merged
 * into it. m_itemDt is cleared after each success or cancel, and the header totals are exposed
 * through ItemRec.
 */
using System;
using Microsoft.WindowsCE.Forms;
using System.Windows.Forms;
using System.Drawing;
using Resco.Controls.SmartGrid;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data.SqlServerCe;

using TI_PDA.BD;
using TI_PDA.BD.Queries;
using TI_PDA.Util;
using TI_PDA.MsgBox;
using TI_PDA.SolmeRa.KeyBoard;
using TI_PDA.TI_MaskedTextBox_Extention;

namespace TaltaNor.Forms
{
    /// <summary>
    /// Runs in one of two modes chosen in the constructor: editable, with an insertion row and the
    /// options and keyboard toolbar items, or consultation, with read-only columns and neither of
    /// those.
    /// </summary>
    public class Form_GridLotes : System.Windows.Forms.Form
    {
        #region Variáveis
        
        #region Componentes base do form
        private System.ComponentModel.IContainer components;
        private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuTop;
        private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuBottom;
        private TI_PDA.TI_Grid.TI_SmartGrid m_TIsg;
        private System.Windows.Forms.ContextMenu m_GridContextMenu_Opcoes;
        private System.Windows.Forms.MenuItem m_cmnu_Apagar_Registo;
        private System.Windows.Forms.Panel m_Panel_lbl;
        private System.Windows.Forms.Label m_lbl_valor;
        private System.Windows.Forms.Label m_lbl_design;
        private Resco.Controls.OutlookControls.ToolTip m_ToolTip;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem1;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem2;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem3;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem4;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem5; 
        #endregion

        #region BD e Item Corr.
        /// <summary>
        /// Database gateway received from the constructor; every lookup, insert, update and delete
        /// of a detail line goes through it, as does the initial read of the grid rows.
        /// </summary>
        private TaltaNor.BD.BDGest m_db;
        private SolmeRaKeyboard m_PnKeyboard;
        /// <summary>
        /// Article whose Flags set the four control flags below, whose code becomes the window
        /// title and whose design and price fill the labels.
        /// </summary>
        private FTBLArt_UnL m_itemArtUnL;
        /// <summary>
        /// Receipt header being detailed: its AI_Rec selects which detail lines are loaded and
        /// searched, and its Qtd and QtdAlt are running totals adjusted on every insert, merge and
        /// delete.
        /// </summary>
        private FTBLRecEV m_itemRec;
        /// <summary>
        /// Line found in the database for the key just typed, or a new line built for it; null
        /// while no line is in progress, and the Process methods do nothing while it is null.
        /// </summary>
        private FTBLDtEV m_itemDt;
        #endregion

        #region Label info
        // variável para saber o estado do teclado, se está activo ou não
        private bool m_IsKeyBoardOn;
        /// <summary>
        /// The four flags are read once from the article's Flags bits in the constructor and never
        /// change afterwards; when several key flags are on, the serial number, then the lot, then
        /// the expiry date becomes the key column.
        /// </summary>
        private bool m_ctrlDtVal;
        private bool m_ctrlNrSerie;
        private bool m_ctrlLotes;
        private bool m_ctrlQtdAlt;
        /// <summary>
        /// Document type from the constructor; the constructor passes whether it is 'V' to
        /// SetLabels, which only then shows the price.
        /// </summary>
        private char m_TpDocChar;
        /// <summary>
        /// True for consultation: columns become read-only, no insertion row is added and the
        /// options and keyboard toolbar items are hidden.
        /// </summary>
        private bool m_ModoConsulta;
        #endregion 

        #endregion Fim região de variáveis

        #region Código Gerado Pelo *Smart_Device_Project_Creator*

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is released here before the base form
            // disposes itself.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_GridLotes));
            Resco.Controls.SmartGrid.Style Header = new Resco.Controls.SmartGrid.Style();
            Resco.Controls.SmartGrid.Style Double = new Resco.Controls.SmartGrid.Style();
            Resco.Controls.SmartGrid.Style Art_Lote = new Resco.Controls.SmartGrid.Style();
            Resco.Controls.SmartGrid.Style Qtd_neg = new Resco.Controls.SmartGrid.Style();
            Resco.Controls.SmartGrid.Style Date = new Resco.Controls.SmartGrid.Style();
            Resco.Controls.SmartGrid.Style Int = new Resco.Controls.SmartGrid.Style();
            this.toolbarItem1 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem2 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem3 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem4 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem5 = new Resco.Controls.CommonControls.ToolbarItem();
            this.m_tBarWinMenuTop = new Resco.Controls.CommonControls.ToolbarControl();
            this.m_tBarWinMenuBottom = new Resco.Controls.CommonControls.ToolbarControl();
            this.m_GridContextMenu_Opcoes = new System.Windows.Forms.ContextMenu();
            this.m_cmnu_Apagar_Registo = new System.Windows.Forms.MenuItem();
            this.m_Panel_lbl = new System.Windows.Forms.Panel();
            this.m_lbl_valor = new System.Windows.Forms.Label();
            this.m_lbl_design = new System.Windows.Forms.Label();
            this.m_TIsg = new TI_PDA.TI_Grid.TI_SmartGrid();
            this.m_ToolTip = new Resco.Controls.OutlookControls.ToolTip();
            this.m_Panel_lbl.SuspendLayout();
            this.m_TIsg.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolbarItem1
            // 
            this.toolbarItem1.BackColor = System.Drawing.Color.Black;
            this.toolbarItem1.CustomSize = new System.Drawing.Size(210, 20);
            this.toolbarItem1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.toolbarItem1.ForeColor = System.Drawing.Color.White;
            this.toolbarItem1.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.toolbarItem1.Name = "m_tbItem_Title";
            this.toolbarItem1.Text = "Lotes";
            this.toolbarItem1.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
            // 
            // toolbarItem2
            // 
            this.toolbarItem2.BackColor = System.Drawing.Color.Black;
            this.toolbarItem2.CustomSize = new System.Drawing.Size(0, 0);
            this.toolbarItem2.ForeColor = System.Drawing.Color.White;
            this.toolbarItem2.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem2.ImageDefault")));
            this.toolbarItem2.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem2.ImagePressed")));
            this.toolbarItem2.Name = "m_tbItem_Close";
            this.toolbarItem2.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.PushButton;
            // 
            // toolbarItem3
            // 
            this.toolbarItem3.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem3.CustomSize = new System.Drawing.Size(60, 25);
            this.toolbarItem3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.toolbarItem3.ForeColor = System.Drawing.Color.White;
            this.toolbarItem3.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.toolbarItem3.Name = "m_tBarItem_OptionsMenu";
            this.toolbarItem3.Text = "Opções";
            this.toolbarItem3.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.PushButton;
            // 
            // toolbarItem4
            // 
            this.toolbarItem4.CustomSize = new System.Drawing.Size(48, 0);
            this.toolbarItem4.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.toolbarItem4.Name = "m_tBarItem_Sep1";
            this.toolbarItem4.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Normal;
            // 
            // toolbarItem5
            // 
            this.toolbarItem5.AutoTransparent = true;
            this.toolbarItem5.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem5.CustomSize = new System.Drawing.Size(24, 24);
            this.toolbarItem5.ImageAlignment = Resco.Controls.CommonControls.Alignment.MiddleRight;
            this.toolbarItem5.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem5.ImageDefault")));
            this.toolbarItem5.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem5.ImagePressed")));
            this.toolbarItem5.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.toolbarItem5.Name = "m_tBarItem_KeyBoard";
            this.toolbarItem5.StretchImage = true;
            this.toolbarItem5.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.PushButton;
            // 
            // m_tBarWinMenuTop
            // 
            this.m_tBarWinMenuTop.BackColor = System.Drawing.Color.Black;
            this.m_tBarWinMenuTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_tBarWinMenuTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tBarWinMenuTop.Items.Add(this.toolbarItem1);
            this.m_tBarWinMenuTop.Items.Add(this.toolbarItem2);
            this.m_tBarWinMenuTop.ItemsAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
            this.m_tBarWinMenuTop.Location = new System.Drawing.Point(0, 0);
            this.m_tBarWinMenuTop.Name = "m_tBarWinMenuTop";
            this.m_tBarWinMenuTop.SelectedIndex = -1;
            this.m_tBarWinMenuTop.Size = new System.Drawing.Size(240, 29);
            this.m_tBarWinMenuTop.TabIndex = 26;
            this.m_tBarWinMenuTop.ItemEntered += new System.EventHandler(this.m_tBarWinMenuTop_ItemEntered);
            // 
            // m_tBarWinMenuBottom
            // 
            this.m_tBarWinMenuBottom.BackColor = System.Drawing.Color.Black;
            this.m_tBarWinMenuBottom.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("m_tBarWinMenuBottom.BackgroundImage")));
            this.m_tBarWinMenuBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_tBarWinMenuBottom.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem3);
            this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem4);
            this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem5);
            this.m_tBarWinMenuBottom.ItemsAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
            this.m_tBarWinMenuBottom.Location = new System.Drawing.Point(0, 295);
            this.m_tBarWinMenuBottom.Name = "m_tBarWinMenuBottom";
            this.m_tBarWinMenuBottom.SelectedIndex = -1;
            this.m_tBarWinMenuBottom.Size = new System.Drawing.Size(240, 25);
            this.m_tBarWinMenuBottom.TabIndex = 25;
            this.m_tBarWinMenuBottom.ItemEntered += new System.EventHandler(this.m_tBarWinMenuBottom_ItemEntered);
            // 
            // m_GridContextMenu_Opcoes
            // 
            this.m_GridContextMenu_Opcoes.MenuItems.Add(this.m_cmnu_Apagar_Registo);
            this.m_GridContextMenu_Opcoes.Popup += new System.EventHandler(this.m_GridContextMenu_Opcoes_Popup);
            // 
            // m_cmnu_Apagar_Registo
            // 
            this.m_cmnu_Apagar_Registo.Enabled = false;
            this.m_cmnu_Apagar_Registo.Text = "Apagar Registo";
            this.m_cmnu_Apagar_Registo.Click += new System.EventHandler(this.m_cmnu_Apagar_Registo_Click);
            // 
            // m_Panel_lbl
            // 
            this.m_Panel_lbl.BackColor = System.Drawing.Color.LightGray;
            this.m_Panel_lbl.Controls.Add(this.m_lbl_valor);
            this.m_Panel_lbl.Controls.Add(this.m_lbl_design);
            this.m_Panel_lbl.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_Panel_lbl.Location = new System.Drawing.Point(0, 29);
            this.m_Panel_lbl.Name = "m_Panel_lbl";
            this.m_Panel_lbl.Size = new System.Drawing.Size(240, 46);
            // 
            // m_lbl_valor
            // 
            this.m_lbl_valor.BackColor = System.Drawing.Color.LightGray;
            this.m_lbl_valor.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_lbl_valor.Location = new System.Drawing.Point(0, 20);
            this.m_lbl_valor.Name = "m_lbl_valor";
            this.m_lbl_valor.Size = new System.Drawing.Size(240, 22);
            this.m_lbl_valor.Text = "0,00€";
            this.m_lbl_valor.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_lbl_design
            // 
            this.m_lbl_design.BackColor = System.Drawing.Color.LightGray;
            this.m_lbl_design.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_lbl_design.Location = new System.Drawing.Point(0, 0);
            this.m_lbl_design.Name = "m_lbl_design";
            this.m_lbl_design.Size = new System.Drawing.Size(240, 20);
            this.m_lbl_design.Text = "Codigo do Artigo";
            this.m_lbl_design.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_TIsg
            // 
            this.m_TIsg.BackColor = System.Drawing.Color.White;
            this.m_TIsg.BackgroundColor = System.Drawing.Color.LightGray;
            this.m_TIsg.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_TIsg.Controls.Add(this.m_ToolTip);
            this.m_TIsg.DataSource = null;
            this.m_TIsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_TIsg.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.m_TIsg.FullRowSelect = true;
            this.m_TIsg.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(220)))), ((int)(((byte)(233)))));
            this.m_TIsg.HeaderForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_TIsg.HeaderVistaStyle = true;
            this.m_TIsg.KeyNavigation = true;
            this.m_TIsg.Location = new System.Drawing.Point(0, 75);
            this.m_TIsg.Name = "m_TIsg";
            this.m_TIsg.RowHeight = 18;
            this.m_TIsg.RowMapping = null;
            this.m_TIsg.ScrollHeight = 0;
            this.m_TIsg.ScrollWidth = -1;
            this.m_TIsg.ShowToolTips = true;
            this.m_TIsg.Size = new System.Drawing.Size(240, 220);
            Header.BackColor = System.Drawing.SystemColors.ScrollBar;
            Header.ForeColor = System.Drawing.Color.White;
            Header.Name = "Header";
            Header.TextAlignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
            Double.BackColor = System.Drawing.Color.Silver;
            Double.FormatString = "{0:0.000}";
            Double.Name = "Double";
            Double.TextAlignment = Resco.Controls.SmartGrid.Alignment.MiddleRight;
            Art_Lote.BackColor = System.Drawing.Color.Silver;
            Art_Lote.Name = "CodArt_Lote";
            Art_Lote.TextAlignment = Resco.Controls.SmartGrid.Alignment.MiddleCenter;
            Qtd_neg.BackColor = System.Drawing.Color.Silver;
            Qtd_neg.ForeColor = System.Drawing.Color.Red;
            Qtd_neg.FormatString = "{0:0.000}";
            Qtd_neg.Name = "Qtd_neg";
            Qtd_neg.TextAlignment = Resco.Controls.SmartGrid.Alignment.MiddleRight;
            Date.BackColor = System.Drawing.Color.Silver;
            Date.Name = "Data";
            Date.TextAlignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
            Int.BackColor = System.Drawing.Color.Silver;
            Int.Name = "Int";
            Int.TextAlignment = Resco.Controls.SmartGrid.Alignment.MiddleRight;
            this.m_TIsg.Styles.Add(Header);
            this.m_TIsg.Styles.Add(Double);
            this.m_TIsg.Styles.Add(Art_Lote);
            this.m_TIsg.Styles.Add(Qtd_neg);
            this.m_TIsg.Styles.Add(Date);
            this.m_TIsg.Styles.Add(Int);
            this.m_TIsg.TabIndex = 24;
            this.m_TIsg.TouchScrolling = true;
            this.m_TIsg.SelectionChanging += new Resco.Controls.SmartGrid.SelectionChangingHandler(this.m_TIsg_SelectionChanging);
            this.m_TIsg.TextBoxEdit += new Resco.Controls.SmartGrid.TextBoxEditHandler(this.m_TIsg_TextBoxEdit);
            // 
            // m_ToolTip
            // 
            this.m_ToolTip.ForeColor = System.Drawing.SystemColors.InfoText;
            this.m_ToolTip.Location = new System.Drawing.Point(44, 149);
            this.m_ToolTip.Name = "m_ToolTip";
            this.m_ToolTip.Size = new System.Drawing.Size(152, 23);
            this.m_ToolTip.TabIndex = 27;
            this.m_ToolTip.Visible = false;
            // 
            // Form_GridLotes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_TIsg);
            this.Controls.Add(this.m_Panel_lbl);
            this.Controls.Add(this.m_tBarWinMenuTop);
            this.Controls.Add(this.m_tBarWinMenuBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_GridLotes";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form_GridLotes_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_GridLotes_Closing);
            this.m_Panel_lbl.ResumeLayout(false);
            this.m_TIsg.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion Fim de código Gerado pelo *Smart_Device_Project_Creator*
        #endregion

        #region Construtores

        /// <summary>
        /// Construtor sobrecarregado.
        /// </summary>
        public Form_GridLotes(FTBLArt_UnL itemArtUnL, FTBLRecEV itemRec, TaltaNor.BD.BDGest db, char tpDocChar, bool modoconsulta)
        {
            //Construtor gerado pelo Smart Device Project Creator
            InitializeComponent();

            //código do artigo
            m_tBarWinMenuTop.Items[0].Text = itemArtUnL.CodArt;

            // colocar as rows a 18 pixéis: default do altura das rows
            m_TIsg.Rows.SetHeight(18);

            // ADICIONAR HANDLERS
            this.m_TIsg.EditingTextBox.GotFocus += new EventHandler(m_TIsg_EditingTextBox_GotFocus);
            // adicionar o KeyPress Handler
            this.m_TIsg.EditingTextBox.KeyPress += new KeyPressEventHandler(m_TIsg_EditingTextBox_KeyPress);

            // altera a posição do botão de fechar form
            PDAToolBar.ReDrawFormCloseBtn(m_tBarWinMenuTop, 0, this.Width);

            //altera o ecra do keyboard
            m_PnKeyboard = new SolmeRaKeyboard(true, Width);

            // propriedades globais no construtor
            m_db = db;
            // Header and article are stored before the flags and labels below are set, because
            // SetLabels reads m_itemArtUnL.
            m_itemRec = itemRec;
            m_itemArtUnL = itemArtUnL;

            // Each flag is one bit of the article's Flags value, read through MyUtil.GetBit: bit 1
            // for expiry date, bit 2 for serial number, bit 0 for lot and bit 3 for QtdAlt.
            m_ctrlDtVal = MyUtil.GetBit(itemArtUnL.Flags, 1);
            m_ctrlNrSerie = MyUtil.GetBit(itemArtUnL.Flags, 2);
            m_ctrlLotes = MyUtil.GetBit(itemArtUnL.Flags, 0);
            m_ctrlQtdAlt = MyUtil.GetBit(itemArtUnL.Flags, 3);

            // maxlength só serve quando apaga por strings...
            // de resto iguala controlo capturado nos eventos Mouse&Keyboard
            m_TIsg.EditingTextBox.MaxLength = m_ctrlNrSerie ? 25 : 25;

            // Kept with the other constructor arguments; only its comparison with 'V' is used, to
            // choose whether the price label is filled.
            m_TpDocChar = tpDocChar;
            // label
            SetLabels(tpDocChar == 'V');

            // Has to be set in the constructor, before the form is shown, because the Load handler
            // builds the column edit modes, the insertion row and the toolbar items from it.
            m_ModoConsulta = modoconsulta;
        } 
        #endregion

        #region Properties

        /// <summary>
        /// Gives outside code the line currently in progress; assigning it replaces the line that
        /// the next completed edit would merge into.
        /// </summary>
        public FTBLDtEV ItemDt
        {
            get { return m_itemDt; }
            set { m_itemDt = value; }
        }

        /// <summary>
        /// Exposes the header with its recalculated Qtd and QtdAlt totals, and the AI_Rec of -1
        /// that Closing leaves when no detail line exists.
        /// </summary>
        public FTBLRecEV ItemRec
        {
            get { return m_itemRec; }
            set { m_itemRec = value; }
        }

        /// <summary>
        /// Exposes the article whose flags and labels were read in the constructor; replacing it
        /// later does not rebuild the columns or the flags.
        /// </summary>
        public FTBLArt_UnL ItemArtUnL
        {
            get { return m_itemArtUnL; }
            set { m_itemArtUnL = value; }
        }

        #endregion

        #region Eventos privados
        /// <summary>
        /// Procedimento que redimensiona a janela com a sua rotação
        /// </summary>
        private void Form_Inicial_EvtOrientationChanged()
        {
            // Only the close button is repositioned for the new width; the grid is left to its
            // docking.
            RedrawScenario();
        }
        /// <summary>
        /// Evento que corre no load do form
        /// </summary>
        private void Form_GridLotes_Load(object sender, System.EventArgs e)
        {
            //fazer a leitura dos linhas de det. no load do form
            InitializeGrid();
        }
        /// <summary>
        /// Evento que corre no closing do form
        /// </summary>
        private void Form_GridLotes_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // caso não exista registo corrente na GridTodosLotes
            // e não tenha existido nenhum registo introduzido no det.
            // apagar registo do cabeçalho
            if ((m_TIsg.Rows.Count - 1) <= 0)
            {
                // The last row is counted as the insertion row, so a count of one or less means no
                // detail line was kept; -1 is left on the header as the marker, and nothing is
                // deleted from the database here.
                m_itemRec.AI_Rec = -1;
            }
        }
        #endregion Fim região de eventos privados

        #region Métodos privados

        /// <summary>
        /// actualiza Qtd's do item refrig. det.
        /// </summary>
        private void ActualizaQtds()
        {
            // Rebuilds the totals from the grid rather than adjusting them: both are zeroed and
            // every row except the last, the insertion row, is summed; rows with Qtd 2.5 and 1
            // plus an empty insertion row give Qtd 3.5.
            m_itemRec.Qtd = 0;
            m_itemRec.QtdAlt = 0;
            for (int i = 0; i < m_TIsg.Rows.Count - 1; i++)
            {
                m_itemRec.Qtd += Convert.ToDouble(m_TIsg.Rows[i]["Qtd"]);
                // QtdAlt cells are read as integers, matching the integer mask and the ToInt32
                // conversion used elsewhere for that column.
                m_itemRec.QtdAlt += Convert.ToInt32(m_TIsg.Rows[i]["QtdAlt"]);
            }
        }

        /// <summary>
        /// Método que inicializa a grelha.
        /// </summary>
        private void InitializeGrid()
        {
            // smart ou lots grid
            string[] colnames1 = new string[] { "Nr.Série", "Lote", "DtVal", "Qtd", "QtdAtl.", "AI_Rec", "NrDtlh" };
            // Header texts and mapping names are parallel by index; the mapping names, not the
            // header texts, are what the rest of the form uses to reach cells, reader fields and
            // columns.
            string[] rowmapping1 = new string[] { "NrSerie", "Lote", "DtValid", "Qtd", "QtdAlt", "AI_Rec", "NrDt" };
            // Columns and RowMapping must exist before FillGridLotes, because LoadData walks the
            // columns and reads each reader field by its mapping name.
            ConfigGrelha(colnames1, rowmapping1);

            //actualiza a grelha de detalhe
            FillGridLotes();

            if (m_ModoConsulta)
            {
                // In consultation the options menu (which holds the delete command) and the
                // keyboard toggle are hidden; both items are found by name, so their order on the
                // toolbar does not matter.
                m_tBarWinMenuBottom.Items[PDAToolBar.GetItemIndex(m_tBarWinMenuBottom, "m_tBarItem_OptionsMenu")].Visible = false;
                m_tBarWinMenuBottom.Items[PDAToolBar.GetItemIndex(m_tBarWinMenuBottom, "m_tBarItem_KeyBoard")].Visible = false;
            }
        }

        /// <summary>
        /// Config inicial da grelha.
        /// </summary>
        /// <param name="colnames">Colunas a mostrar na grelha</param>
        /// <param name="rowmapping">String de labels para a grelha pois foi utilizado mSmartGrid.Rows[i]["seila..."]</param>
        private void ConfigGrelha(string[] colnames, string[] rowmapping)
        {
            // Header height is fixed at 30 pixels, while data rows are held at 18 by the
            // constructor and by the keyboard toggle.
            m_TIsg.ColumnHeaderHeight = 30;
            double width;

            for (int i = 0; i < colnames.Length; i++)
            {
                // Reset for every column, so any mapping not named in the chosen branch, including
                // AI_Rec and NrDt in every case, gets width 0; within each branch the named widths
                // add up to 1, for example lot plus expiry date without QtdAlt gives Lote 0.4,
                // DtValid 0.3 and Qtd 0.3.
                width = 0;

                // With neither serial numbers, lots nor expiry dates, no branch below matches and
                // every column keeps width 0.
                if (!m_ctrlNrSerie)
                {
                    if (m_ctrlLotes)
                    {
                        // Four combinations of QtdAlt and expiry date with Lote as the key; when
                        // both are on, Lote keeps 0.4 and the other three share 0.6 as 0.2 each.
                        if (!m_ctrlQtdAlt && !m_ctrlDtVal)
                        {
                            switch (rowmapping[i])
                            {
                                case "Lote":
                                    width = 0.7;
                                    break;
                                case "Qtd":
                                    width = 0.3;
                                    break;
                                default:
                                    width = 0;
                                    break;
                            }
                        }
                        else if (!m_ctrlQtdAlt && m_ctrlDtVal)
                        {
                            switch (rowmapping[i])
                            {
                                case "Lote":
                                    width = 0.4;
                                    break;
                                case "DtValid":
                                    width = 0.3;
                                    break;
                                case "Qtd":
                                    width = 0.3;
                                    break;
                                default:
                                    width = 0;
                                    break;
                            }
                        }
                        else if (m_ctrlQtdAlt && !m_ctrlDtVal)
                        {
                            switch (rowmapping[i])
                            {
                                case "Lote":
                                    width = 0.4;
                                    break;
                                case "Qtd":
                                    width = 0.3;
                                    break;
                                case "QtdAlt":
                                    width = 0.3;
                                    break;
                                default:
                                    width = 0;
                                    break;
                            }
                        }
                        else if (m_ctrlQtdAlt && m_ctrlDtVal)
                        {
                            switch (rowmapping[i])
                            {
                                case "Lote":
                                    width = 0.4;
                                    break;
                                case "DtValid":
                                    width = 0.2;
                                    break;
                                case "Qtd":
                                    width = 0.2;
                                    break;
                                case "QtdAlt":
                                    width = 0.2;
                                    break;
                                default:
                                    width = 0;
                                    break;
                            }
                        }
                    }
                    else if (m_ctrlDtVal)
                    {
                        if (m_ctrlQtdAlt)
                        {
                            switch (rowmapping[i])
                            {
                                case "DtValid":
                                    width = 0.4;
                                    break;
                                case "Qtd":
                                    width = 0.3;
                                    break;
                                case "QtdAlt":
                                    width = 0.3;
                                    break;
                                default:
                                    width = 0;
                                    break;
                            }
                        }
                        else
                        {
                            switch (rowmapping[i])
                            {
                                case "DtValid":
                                    width = 0.6;
                                    break;
                                case "Qtd":
                                    width = 0.4;
                                    break;
                                default:
                                    width = 0;
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    // With serial numbers every line counts one unit, so these branches give Qtd
                    // and QtdAlt width 0 and share the row among NrSerie, Lote and DtValid.
                    if (m_ctrlLotes)
                    {
                        if (m_ctrlDtVal)
                        {
                            switch (rowmapping[i])
                            {
                                case "NrSerie":
                                    width = 0.35;
                                    break;
                                case "Lote":
                                    width = 0.35;
                                    break;
                                case "DtValid":
                                    width = 0.30;
                                    break;
                                default:
                                    width = 0;
                                    break;
                            }
                        }
                        else
                        {
                            switch (rowmapping[i])
                            {
                                case "NrSerie":
                                    width = 0.5;
                                    break;
                                case "Lote":
                                    width = 0.5;
                                    break;
                                default:
                                    width = 0;
                                    break;
                            }
                        }
                    }
                    else
                    {
                        if (m_ctrlDtVal)
                        {
                            switch (rowmapping[i])
                            {
                                case "NrSerie":
                                    width = 0.7;
                                    break;
                                case "DtValid":
                                    width = 0.3;
                                    break;
                                default:
                                    width = 0;
                                    break;
                            }
                        }
                        else
                        {
                            switch (rowmapping[i])
                            {
                                case "NrSerie":
                                    // Serial number alone takes the whole width, with every other
                                    // mapping at 0.
                                    width = 1;
                                    break;
                                default:
                                    width = 0;
                                    break;
                            }
                        }

                    }
                }

                // Consultation makes every column read-only with no edit control; otherwise every
                // column, including those at width 0, gets a text box editor.
                m_TIsg.AddColumn(colnames[i],
                                width,
                                m_ModoConsulta ? EditMode.ReadOnly : EditMode.Editable,
                                m_ModoConsulta ? CellEditType.NoEditControl : CellEditType.TextBoxControl);
            }

            // Assigned after all columns are added; LoadData, SetContent and every Rows[i]["name"]
            // lookup depend on this mapping.
            m_TIsg.RowMapping = rowmapping;

            for (int i = 0; i < colnames.Length; i++)
            {
                // The continue skips the final call, so DtValid gets the Data style, Qtd and
                // QtdAlt the right-aligned Int style, and every other mapping (NrSerie, Lote,
                // AI_Rec, NrDt) falls through to the centred CodArt_Lote style.
                switch (rowmapping[i])
                {
                    case "NrSerie":
                        break;
                    case "Lote":
                        break;                    
                    case "DtValid":
                        m_TIsg.SetColumnStyle(m_TIsg.RowMapping[i], "Header", "Data", "Data", "Data");
                        continue;
                    case "Qtd":
                        m_TIsg.SetColumnStyle(m_TIsg.RowMapping[i], "Header", "Int", "Int", "Int");
                        continue;
                    case "QtdAlt":
                        m_TIsg.SetColumnStyle(m_TIsg.RowMapping[i], "Header", "Int", "Int", "Int");
                        continue;
                    default:
                        break;
                }
                //Need to set entire column style because of alignment
                m_TIsg.SetColumnStyle(m_TIsg.RowMapping[i], "Header", "CodArt_Lote", "CodArt_Lote", "CodArt_Lote");
            }
        }

        /// <summary>
        /// Método que actualiza a grelha de detalhe da recolha.
        /// </summary>
        private void FillGridLotes()
        {
            // Stored lines are reread from the database on each call, so the grid reflects the
            // table rather than any previous grid content.
            m_TIsg.Rows.Clear();

            // Only lines of the current header's AI_Rec are requested.
            LoadData(SELECT_Queries.GetTBL_DetEV(m_itemRec.AI_Rec));

            if (!m_ModoConsulta)
            {
                // The insertion row is added after the stored lines, so it is always last;
                // ActivateInsertionCell, the delete command, the focus handler and Closing all
                // treat Rows.Count - 1 as that row.
                m_TIsg.AddNewRow();

                if (m_ctrlNrSerie)
                {
                    ActivateInsertionCell("NrSerie");
                }
                else if (m_ctrlLotes)
                {
                    ActivateInsertionCell("Lote");
                }
                else if (m_ctrlDtVal)
                {
                    ActivateInsertionCell("DtValid");
                }
            }
        }

        /// <summary>
        /// Método que lê os dados da base de dados para proceder ao seu acerto na grelha
        /// </summary>
        public void LoadData(string qry)
        {
            // detalhe apenas engloba artigos unitários
            Row r;
            // The query must return one field per mapping name, because each row is filled by
            // reading the reader with those same seven names.
            SqlCeDataReader reader = m_db.ExecReaderQuery(qry, true);
            
            m_TIsg.BeginInit();
            while (reader.Read())
            {
                // A fresh Mapping built from the grid's RowMapping lets the new row be indexed by
                // the same names as the grid columns.
                r = new Row(new Mapping(m_TIsg.RowMapping));
                for (int i = 0; i < m_TIsg.Columns.Count; i++)
                {
                    // Expiry dates are stored as integers and turned into display text with
                    // MyUtil.SetDate; GetRowContent turns that text back with MyUtil.GetDate
                    // before any save.
                    if (m_TIsg.RowMapping[i] == "DtValid")
                    {
                        //formatar a string
                        r[m_TIsg.RowMapping[i]] = MyUtil.SetDate((int)reader[m_TIsg.RowMapping[i]]);
                    }
                    else
                        r[m_TIsg.RowMapping[i]] = reader[m_TIsg.RowMapping[i]];
                }
                // Loaded rows take the grid's RowHeight, which the designer sets to 18.
                r.Height = m_TIsg.RowHeight;
                m_TIsg.Rows.Add(r);
            }
            m_TIsg.EndInit();
        }

        /// <summary>
        /// Método que redimensiona o form.
        /// </summary>
        private void RedrawScenario()
        {
            // Moves the close button on the top toolbar to suit the form's current width.
            TI_PDA.Util.PDAToolBar.ReDrawFormCloseBtn(this.m_tBarWinMenuTop, 0, this.Width);
        }

        /// <summary>
        /// Redimensiona a Grid.
        /// </summary>
        private void ResizeGrid()
        {
            // Only the width follows the parent, two pixels narrower; the height is kept.
            this.m_TIsg.Size = new Size(this.m_TIsg.Parent.Width - 2, this.m_TIsg.Height);
        }
        #endregion Fim região de métodos privados

        #region Métodos de introdução de registos na grelha

        /// <summary>
        /// Método que processa a inserção de informação na grelha.
        /// </summary>
        private void InsertIntotGrid(TextBoxEditEventArgs e)
        {
            // perceber se é NrSerie
            if (m_ctrlNrSerie && e.Cell.Column.Index == m_TIsg.Columns["NrSerie"].Index)
            {
                // An edit of the key column starts or restarts a line: the key is looked up and
                // the row filled before the line is processed.
                ProcessInfoToInsert(e);
                return;
            }
            else if (!m_ctrlNrSerie && m_ctrlLotes && e.Cell.Column.Index == m_TIsg.Columns["Lote"].Index)
            {
                // A lot counts as the key only when serial numbers are off, mirroring the serial,
                // lot, date priority used throughout the form.
                ProcessInfoToInsert(e);
                return;
            }
            else if (!m_ctrlNrSerie && !m_ctrlLotes && m_ctrlDtVal && e.Cell.Column.Index == m_TIsg.Columns["DtValid"].Index)
            {
                ProcessInfoToInsert(e);
                return;
            }

            // Edits of non-key columns go straight to the processor for the active key; it acts
            // only when an earlier key edit has left a line in m_itemDt.
            if (m_ctrlNrSerie)
            {
                ProcessNrSerie(e);
            }
            else if (m_ctrlLotes)
            {
                ProcessLotes(e);
            }
            else if (m_ctrlDtVal)
            {
                ProcessDtVal(e);
            }
        }

        /// <summary>
        /// método que processa a inserção de informação na grelha
        /// </summary>
        private void ProcessInfoToInsert(TextBoxEditEventArgs e)
        {
            // An empty key cancels the whole line and returns the cursor to the key cell of the
            // insertion row.
            if (string.IsNullOrEmpty(e.NewText))
            {
                e.Cancel = true;
                CancelLanc();
                return;
            }

            DialogResult DResult;

            if (m_ctrlNrSerie)
            {
                // The serial lookup is not limited to this header: a serial stored under another
                // AI_Rec is rejected, while one under the same AI_Rec is treated as an existing
                // line.
                m_itemDt = m_db.GetRecDtEVInfo_NrSerie(e.NewText);

                if (m_itemDt != null && m_itemDt.AI_Rec != m_itemRec.AI_Rec)
                {
                    e.Cancel = true;
                    CancelLanc();
                    ShowMsgBox.Show("Este número de série já foi contabilizado num outro artigo.");
                    return;
                }
            }
            else if (m_ctrlLotes)
            {
                // Lot lookups are scoped to this header, so the same lot under another header
                // starts a new line here.
                m_itemDt = m_db.GetRecDtEVInfo_Lote(m_itemRec.AI_Rec, e.NewText);
            }
            else if (m_ctrlDtVal)
            {
                // The typed date text is converted with MyUtil.GetDate to the integer form used in
                // the table before the lookup.
                m_itemDt = m_db.GetRecDtEVInfo_DtVal(m_itemRec.AI_Rec, MyUtil.GetDate(e.NewText));
            }

            // Today's date as yyyyMMdd text, converted to an integer below, is the DtValid of
            // every newly built line, in the same integer form SetDate expects.
            string strNow = DateTime.Now.ToString("yyyyMMdd");

            // Asks whether an existing line should be updated: a No cancels the edit and the line
            // and returns 0, which makes the caller return; anything else returns -1 and
            // processing goes on.
            EvtHandlerSimplyFuncion EvtFuncNotNull = delegate
            {
                DResult = ShowMsgBox.ShowQuest(string.Format("Lançamento [{0}] existente, deseja actualizar?", e.NewText));
                if (DResult == DialogResult.No)
                {
                    e.Cancel = true;
                    CancelLanc();
                    return 0;
                }
                return -1;
            };

            // A new serial gets NrDt -1, the marker ProcessInsercaoNrSerie uses for an unsaved
            // line, with Qtd and QtdAlt of 1; an existing serial is only questioned when lots or
            // expiry dates are also recorded.
            if (m_ctrlNrSerie)
            {
                if (m_itemDt == null)
                {
                    m_itemDt = new FTBLDtEV(m_itemRec.AI_Rec, -1, e.NewText, "", Convert.ToInt32(strNow), 1, 1);
                }
                else if (m_ctrlLotes || m_ctrlDtVal)
                {
                    if (EvtFuncNotNull() == 0)
                        return;
                }

                // Fills the active row, which is the insertion row, with the stored or new values
                // so they show before the line is completed.
                SetContent(m_itemDt);

                ProcessNrSerie(e);
            }
            else if (m_ctrlLotes || m_ctrlDtVal)
            {
                if (m_itemDt == null)
                {
                    // A new lot or date line has no serial, carries the typed lot only when lots
                    // are on, and starts with Qtd and QtdAlt at 0 so the user types the amounts.
                    m_itemDt = new FTBLDtEV(m_itemRec.AI_Rec, -1, "", m_ctrlLotes ? e.NewText : "", Convert.ToInt32(strNow), 0, 0);
                    SetContent(m_itemDt);
                }
                else
                {
                    if (EvtFuncNotNull() == 0)
                        return;

                    // The row gets a copy of the stored line with NrDt and keys kept but
                    // quantities at 0, so the user types an amount to add; m_itemDt keeps the
                    // stored quantities, which ProcessInsercaoDtVal later adds, for example stored
                    // 5 plus typed 2 gives 7.
                    FTBLDtEV itemDtToInsert = new FTBLDtEV(m_itemDt.AI_Rec, m_itemDt.NrDt, m_itemDt.NrSerie, m_itemDt.Lote, m_itemDt.DtValid, 0, 0);
                    SetContent(itemDtToInsert);
                }

                // Only processes the line when lots are on; ProcessInsercaoLotes and
                // ProcessInsercaoDtVal share one implementation.
                ProcessLotes(e);
            }
        }

        /// <summary>
        /// método que processa a inserção de NrSerie
        /// </summary>
        private void ProcessNrSerie(TextBoxEditEventArgs e)
        {
            // The guard ties every non-key edit to a line started by a key edit; with m_itemDt
            // null the edit is left to the grid.
            if (m_itemDt != null && m_ctrlNrSerie)
            {
                ProcessInsercaoNrSerie(e);
            }
        }

        /// <summary>
        /// método que processa a inserção de Lotes
        /// </summary>
        private void ProcessLotes(TextBoxEditEventArgs e)
        {
            if (m_itemDt != null && m_ctrlLotes)
            {
                ProcessInsercaoLotes(e);
            }
        }

        /// <summary>
        /// método que processa a inserção de DtVal
        /// </summary>
        private void ProcessDtVal(TextBoxEditEventArgs e)
        {
            if (m_itemDt != null && m_ctrlDtVal)
            {
                ProcessInsercaoDtVal(e);
            }
        }

        /// <summary>
        /// Método que processa erro caso quantidade total seja superior a max value
        /// caso o utilizador pretenda continuar com a inserção, retorna flag de erro a true
        /// </summary>
        private int ErrMaxTotalValue(TextBoxEditEventArgs e)
        {
            // The limit of 999999.999 applies to the header totals; No cancels the line and
            // returns -1, Yes returns 0 and leaves the row open so the quantity can be changed.
            DialogResult DResult = ShowMsgBox.ShowQuest("Não é possível adicionar mais items. Contagem total superior ao valor \r\n            "
                + "máximo permitido (" + 999999.999 + ")" + "\n\n" + "Actualizar Qtd?");
            if (DResult == DialogResult.No)
            {
                e.Cancel = true;
                CancelLanc();
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Método que processa a insercao de data de validade na grelha
        /// return 0: ok
        /// return -1: database error
        /// return -2: does not pass some validation
        /// return -3: does not pass some validation
        /// </summary>
        private int ProcessInsercaoDtVal(TextBoxEditEventArgs e)
        {
            // Acts only when the grid reports EndLineEdit; other edits return -3 without
            // cancelling the event, so the grid keeps the typed value in the cell.
            if (m_TIsg.EndLineEdit)
            {
                m_TIsg.EndEdit();
                // The text is written into the cell before the event is cancelled, so
                // GetRowContent below reads the new value and the grid does not apply it a second
                // time.
                m_TIsg.Rows[e.Cell.RowIndex][e.Cell.ColumnIndex] = e.NewText;
                e.Cancel = true; //not editing in grid

                //job done - retrieve item content from corr.l
                FTBLDtEV itemCorr = GetRowContent(e.Cell.RowIndex);

                // NrDt -1 marks a line not yet stored; a new line needs Qtd above 0 and at most
                // 999999.999, QtdAlt from 0 to 999999.999, and header totals that stay within the
                // limit after adding, so a header at 999999 refuses a new 1.5.
                if (itemCorr.NrDt == -1)
                {
                    // verificar se quantidade contada está entre 0 e o valor máximo
                    if (itemCorr.Qtd <= 0 || itemCorr.Qtd > 999999.999 || itemCorr.QtdAlt < 0 || itemCorr.QtdAlt > 999999.999)
                        return CorrigirQtd();

                    //somatório máximo na grelha AQUI
                    if ((m_itemRec.Qtd + itemCorr.Qtd) > 999999.999 || (m_itemRec.QtdAlt + itemCorr.QtdAlt) > 999999.999)
                    {
                        return ErrMaxTotalValue(e);
                    }

                    // novo registo: insert into corr (nr será utilizado para identificar a linha em questão na grelha)
                    if ((itemCorr.NrDt = m_db.InsertIntoTblDtlhEV(itemCorr)) >= 0)
                    {
                        // The insert returns the new NrDt, kept in itemCorr so the row holds the
                        // database id that delete and update use later; a negative result cancels
                        // the line and returns -1 without touching the totals.
                        m_itemRec.Qtd += itemCorr.Qtd;
                        m_itemRec.QtdAlt += itemCorr.QtdAlt;
                        InsertNewRowContent(itemCorr);
                    }
                    else
                    {
                        CancelLanc();
                        return -1;
                    }
                }
                else
                {
                    // caso registo já exista
                    // criar mensagem para mostrar o lote e a quantidade actual
                    // com opção para confirmar adição de Qtd
                    string msg = "";
                    // Merged line quantity: the stored amount plus the amount typed on the row.
                    double Qtd = m_itemDt.Qtd + itemCorr.Qtd;

                    // The previous expiry date is shown only when lots are the key and dates are
                    // also recorded; with dates alone the date is the key and would be identical.
                    if (m_ctrlLotes && m_ctrlDtVal)
                        msg += string.Format("DtVal. anterior: {0}\n", MyUtil.SetDate(m_itemDt.DtValid));

                    msg += string.Format("Qtd. anterior: {0}\n", m_itemDt.Qtd);

                    if (m_ctrlQtdAlt)
                        msg += string.Format("QtdAlt. anterior: {0}\n", m_itemDt.QtdAlt);

                    msg += "\n";

                    if (m_ctrlLotes && m_ctrlDtVal)
                        msg += string.Format("DtVal. actual: {0}\n", MyUtil.SetDate(itemCorr.DtValid));

                    // Shows the sum, for example "Qtd. actual: (5)+(2.5) = 7.5".
                    msg += string.Format("Qtd. actual: ({0})+({1}) = {2}\n", m_itemDt.Qtd, itemCorr.Qtd, Qtd);

                    if (m_ctrlQtdAlt)
                        msg += string.Format("QtdAlt. actual: ({0})+({1}) = {2}\n", m_itemDt.QtdAlt, itemCorr.QtdAlt, m_itemDt.QtdAlt + itemCorr.QtdAlt);

                    // dá a possibilidade do utilizador dar cancelar o lançamento
                    DialogResult DResult = ShowMsgBox.ShowQuest(msg + "\nConfirma lançamento?");
                    // Declining returns -2 with the event already cancelled, leaving the row
                    // contents and m_itemDt as they are.
                    if (DResult == DialogResult.No)
                        return -2;

                    // validação de qtd máx., min. e a somar
                    if (Qtd < 0 || Qtd > 999999.999)
                        return CorrigirQtd();

                    // The merged line may be 0 but not negative or above the limit, while the
                    // header checks use the typed amount as a delta, so a negative entry is
                    // allowed: stored 5 with typed -2 leaves a line of 3 and lowers the header
                    // total by 2.
                    if ((m_itemRec.Qtd + itemCorr.Qtd) > 999999.999 || (m_itemRec.QtdAlt + itemCorr.QtdAlt) > 999999.999)
                    {
                        return ErrMaxTotalValue(e);
                    }
                    else if ((m_itemRec.Qtd + itemCorr.Qtd) < 0 || (m_itemRec.QtdAlt + itemCorr.QtdAlt) < 0)
                    {
                        // Reached when a negative entry would push a header total below zero; the
                        // user may retype or cancel the line.
                        return CorrigirQtd("Contagem total inferior a zero!Inserir novo valor?");
                    }

                    // actualizar qtds do item refrig. ddet.
                    m_itemRec.Qtd += itemCorr.Qtd;
                    // The header receives only the typed delta, while the row and the saved line
                    // receive the merged total.
                    itemCorr.Qtd = Qtd;
                    m_itemRec.QtdAlt += itemCorr.QtdAlt;
                    itemCorr.QtdAlt += m_itemDt.QtdAlt; // tem que ser feito porque a grelha mostra o valor do somatório
                    // An update result of -1 cancels the line; any other result replaces the old
                    // grid row with the merged one.
                    if (m_db.Update_TBL_DtEV(itemCorr) != -1)
                    {
                        UpdateLanc(itemCorr);
                    }
                    else
                    {
                        CancelLanc();
                        return -1;
                    }
                }

                // Clearing m_itemDt ends the line, so the next edit must start with a key again.
                ResetItemInfo();
                return 0; // OK
            } //process update
            // Reached for every edit that does not end the line.
            return -3;
        }

        // alterar p corrigir Qtd com opcão dada ao utilizador
        private int CorrigirQtd()
        {
            // Default wording for an invalid line quantity.
            return CorrigirQtd("Qtd inválida!Inserir novo valor?");
        }

        private int CorrigirQtd(string msg)
        {
            // Yes returns 0 and keeps the line open for a new value; any other answer cancels the
            // line and returns -1.
            DialogResult DResult = ShowMsgBox.ShowQuest(msg);
            if (DResult == DialogResult.Yes)
            {
                return 0;
            }
            CancelLanc();
            return -1;
        }

        /// <summary>
        /// Método que processa a insercao de lotes na grelha
        /// return 0: ok
        /// return -1: database error
        /// return -2: does not pass some validation
        /// return -3: does not pass some validation
        /// </summary>
        private int ProcessInsercaoLotes(TextBoxEditEventArgs e)
        {
            // process equal to DT val
            return ProcessInsercaoDtVal(e);
        }

        /// <summary>
        /// Método que processa a insercao de NrSerie na grelha
        /// return 0: ok
        /// return -1: database error
        /// return -2: does not pass some validation
        /// return -3: does not pass some validation
        /// </summary>
        private int ProcessInsercaoNrSerie(TextBoxEditEventArgs e)
        {
            // Same completion rule as ProcessInsercaoDtVal: only an edit that ends the line is
            // handled here; others return -3.
            if (m_TIsg.EndLineEdit)
            {
                m_TIsg.EndEdit();
                m_TIsg.Rows[e.Cell.RowIndex][e.Cell.ColumnIndex] = e.NewText;
                e.Cancel = true; //not editing in grid

                //job done - retrieve item content from corr.l
                FTBLDtEV itemCorr = GetRowContent(e.Cell.RowIndex);

                // novo registo: insert into corr (nr será utilizado para identificar a linha em questão na grelha)
                if (itemCorr.NrDt == -1)
                {
                    // A new serial raises each header total by exactly one, whatever the row's
                    // quantity cells hold.
                    if ((itemCorr.NrDt = m_db.InsertIntoTblDtlhEV(itemCorr)) >= 0)
                    {
                        m_itemRec.Qtd++;
                        m_itemRec.QtdAlt++;
                        InsertNewRowContent(itemCorr);
                    }
                    else
                    {
                        CancelLanc();
                        return -1;
                    }
                }
                else
                {
                    // caso registo já exista
                    // criar mensagem para mostrar o lote e a quantidade actual
                    // com opção para confirmar adição de Qtd
                    string msg = "";

                    // The message compares the stored lot and date (from m_itemDt) with those now
                    // on the row.
                    if (m_ctrlLotes)
                        msg += string.Format("Lote anterior: {0}\n", m_itemDt.Lote);

                    if (m_ctrlDtVal)
                        msg += string.Format("DtVal. anterior: {0}\n", MyUtil.SetDate(m_itemDt.DtValid));

                    msg += "\n";

                    if (m_ctrlLotes)
                        msg += string.Format("Lote actual: {0}\n", itemCorr.Lote);

                    if (m_ctrlDtVal)
                        msg += string.Format("DtVal. actual: {0}\n", MyUtil.SetDate(itemCorr.DtValid));

                    // With neither lots nor dates there is nothing to change on an existing
                    // serial: it is reported and the grid row refreshed, with no database update.
                    if (!m_ctrlLotes && !m_ctrlDtVal)
                    {
                        ShowMsgBox.Show("Lançamento existente");
                        UpdateLanc(itemCorr);
                        return 0;
                    }

                    // dá a possibilidade do utilizador dar cancelar o lançamento
                    DialogResult DResult = ShowMsgBox.ShowQuest(msg + "\nConfirma lançamento?");
                    // Declining returns -2 and leaves the row and m_itemDt untouched.
                    if (DResult == DialogResult.No)
                        return -2;

                    // The header totals are left alone on an update, because the serial was
                    // already counted when first stored.
                    if (m_db.Update_TBL_DtEV(itemCorr) != -1)
                    {
                        UpdateLanc(itemCorr);
                    }
                    else
                    {
                        CancelLanc();
                        return -1;
                    }
                }

                ResetItemInfo();
                return 0; // OK
            } //process update
            return -3;
        }

        /// <summary>
        /// Método que processa a inserção/update do corrente item (registo do ERP) + o no grid em questão
        /// </summary>
        private void UpdateLanc(FTBLDtEV item)
        {
            // The old row is searched by key before the line is committed; for dates the formatted
            // text is searched because the grid holds SetDate output.
            int nrDtOld = -1;
            if (m_ctrlNrSerie)
            {
                nrDtOld = FindDataInGridColumn(item.NrSerie, "NrSerie");
            }
            else if (m_ctrlLotes)
            {
                nrDtOld = FindDataInGridColumn(item.Lote, "Lote");
            }
            else if (m_ctrlDtVal)
            {
                nrDtOld = FindDataInGridColumn(MyUtil.SetDate(item.DtValid), "DtValid");
            }

            // actualizar grid
            SetRowContent(item);

            // The cursor goes back to the key cell of the new insertion row.
            if (m_ctrlNrSerie)
            {
                ActivateInsertionCell("NrSerie");
            }
            else if (m_ctrlLotes)
            {
                ActivateInsertionCell("Lote");
            }
            else if (m_ctrlDtVal)
            {
                ActivateInsertionCell("DtValid");
            }

            // remover registo antigo se identificado na grelha
            if (nrDtOld != -1)
            {
                // The old row is removed last; rows appended at the end do not shift its index, so
                // the position found earlier still points to it.
                m_TIsg.Rows.RemoveAt(nrDtOld);
            }

            // redraw
            this.m_TIsg.Refresh();
        }

        /// <summary>
        /// Método que faz o reset da informação lida na BD
        /// </summary>
        private void ResetItemInfo()
        {
            m_itemDt = null;
        }

        /// <summary>
        /// Método que cancela a inserção de dados e os trás para o ponto inicial.
        /// </summary>
        private void CancelLanc()
        {
            // Drops the open edit, puts the cursor back on the key cell of the last row and
            // forgets the line in progress.
            m_TIsg.CancelLineEdit();
            if (m_ctrlNrSerie)
            {
                ActivateInsertionCell("NrSerie");
            }
            else if (m_ctrlLotes)
            {
                ActivateInsertionCell("Lote");
            }
            else if (m_ctrlDtVal)
            {
                ActivateInsertionCell("DtValid");
            }

            // reset info de item no cancelamento
            m_itemDt = null;
        }

        /// <summary>
        /// Método que verifica se existe um row index na grelha com os params dados.
        /// em caso negativo, retorna -1
        /// </summary>
        private int FindDataInGridColumn(object data, string colName)
        {
            // Searches only the column named by its mapping name, comparing with the value passed.
            return m_TIsg.FindDataInActiveColumn(data, m_TIsg.Columns[colName].Index);
        }

        /// <summary>
        /// Método que activa a célula na grelha em último
        /// </summary>
        private void ActivateInsertionCell(string colName)
        {
            // Always targets the last row, relying on the insertion row being last.
            m_TIsg.ActivateCell(m_TIsg.Rows.Count - 1, m_TIsg.Columns[colName].Index);
        }

        /// <summary>
        /// Método que introduz um row na grelha
        /// </summary>
        private void InsertNewRowContent(FTBLDtEV item)
        {
            // Commits the finished line to its row and appends a fresh insertion row before moving
            // the cursor to it.
            SetRowContent(item);
            //time to write to the grid!
            if (m_ctrlNrSerie)
            {
                ActivateInsertionCell("NrSerie");
            }
            else if (m_ctrlLotes)
            {
                ActivateInsertionCell("Lote");
            }
            else if (m_ctrlDtVal)
            {
                ActivateInsertionCell("DtValid");
            }
            // Redraws the grid once the row is filled and the cursor moved.
            this.m_TIsg.Refresh();            
        }

        /// <summary>
        /// Método que preenche cada campo de cada linha da grelha
        /// representado por um contentor de informação interna - corr
        /// </summary>
        private void SetRowContent(FTBLDtEV item)
        {
            // Ends the open edit before the row's cells are overwritten, then fills the active row
            // and appends a new empty insertion row after it.
            m_TIsg.CancelLineEdit();
            SetContent(item);
            m_TIsg.AddNewRow();
        }

        /// <summary>
        /// Método que preenche cada campo de cada linha da grelha
        /// representado por um contentor de informação interna - corr
        /// </summary>
        private void SetContent(FTBLDtEV item)
        {
            // Writes to the active row rather than a given index, so callers must leave the
            // insertion row active; all seven mapped cells are set, the date as SetDate text.
            m_TIsg.Rows[m_TIsg.ActiveRowIndex]["NrSerie"] = item.NrSerie;
            m_TIsg.Rows[m_TIsg.ActiveRowIndex]["Lote"] = item.Lote;
            m_TIsg.Rows[m_TIsg.ActiveRowIndex]["DtValid"] = MyUtil.SetDate(item.DtValid);

            m_TIsg.Rows[m_TIsg.ActiveRowIndex]["Qtd"] = item.Qtd;  //é sempre positiva a recepção
            m_TIsg.Rows[m_TIsg.ActiveRowIndex]["QtdAlt"] = item.QtdAlt;

            m_TIsg.Rows[m_TIsg.ActiveRowIndex]["AI_Rec"] = item.AI_Rec;
            m_TIsg.Rows[m_TIsg.ActiveRowIndex]["NrDt"] = item.NrDt;
        }

        /// <summary>
        /// Método que retorna o contentor de informação interna - corr 
        /// da linha correspondente ao indíce recebido
        /// </summary>
        private FTBLDtEV GetRowContent(int ridx)
        {
            // Starts from a default FTBLDtEV, and empty cells leave its defaults in place.
            FTBLDtEV item = new FTBLDtEV();
            string field = "";

            try
            {
                // Every cell is read as text and converted: the date through MyUtil.GetDate, Qtd
                // as double, and QtdAlt, AI_Rec and NrDt as integers.
                if (!String.IsNullOrEmpty(field = m_TIsg.Rows[ridx]["NrSerie"].ToString()))
                {
                    item.NrSerie = field;
                }

                field = "";
                if (!String.IsNullOrEmpty(field = m_TIsg.Rows[ridx]["Lote"].ToString()))
                {
                    item.Lote = field;
                }

                field = "";
                if (!String.IsNullOrEmpty(field = m_TIsg.Rows[ridx]["DtValid"].ToString()))
                {
                    item.DtValid = MyUtil.GetDate(field);
                }

                field = "";
                if (!String.IsNullOrEmpty(field = m_TIsg.Rows[ridx]["Qtd"].ToString()))
                {
                    item.Qtd = Convert.ToDouble(field);
                }

                field = "";
                if (!String.IsNullOrEmpty(field = m_TIsg.Rows[ridx]["QtdAlt"].ToString()))
                {
                    item.QtdAlt = Convert.ToInt32(field);
                }

                field = "";
                if (!String.IsNullOrEmpty(field = m_TIsg.Rows[ridx]["AI_Rec"].ToString()))
                {
                    item.AI_Rec = Convert.ToInt32(field);
                }

                field = "";
                if (!String.IsNullOrEmpty(field = m_TIsg.Rows[ridx]["NrDt"].ToString()))
                {
                    item.NrDt = Convert.ToInt32(field);
                }
            }
            catch (Exception ex)
            {
                // A conversion failure is reported and the partly filled item is still returned,
                // so later fields keep their defaults.
                ShowMsgBox.ShowErr("Funcao: GetRowContent\n" + ex.Message);
            }

            return item;
        }

        #endregion // FIM métodos de introdução de registos na grelha

        #region Eventos de teclado

        /// <summary>
        /// Tratamento de escolha da ToolBar superior 
        /// </summary>
        private void m_tBarWinMenuTop_ItemEntered(object sender, System.EventArgs e)
        {
            // SelectedIndex below 0 means no item was picked.
            if (m_tBarWinMenuTop.SelectedIndex >= 0)
            {
                if (m_tBarWinMenuTop.Items[m_tBarWinMenuTop.SelectedIndex].Name.Equals("m_tbItem_Close"))
                {
                    // Closing the form runs the Closing handler, which marks the header when no
                    // line exists.
                    Close();
                }
            }
        }

        /// <summary>
        /// Tratamento de escolha da ToolBar inferior
        /// </summary>
        private void m_tBarWinMenuBottom_ItemEntered(object sender, System.EventArgs e)
        {
            // Only the options and keyboard items react; the separator and other names fall to the
            // default case.
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
                return;

            int currentrow;
            switch (m_tBarWinMenuBottom.Items[m_tBarWinMenuBottom.SelectedIndex].Name)
            {
                case "m_tBarItem_OptionsMenu":
                    SetContextMenu();
                    break;
                case "m_tBarItem_KeyBoard":
                    // Hiding the keyboard scrolls back to the first row, then brings the active
                    // cell into view again.
                    if (m_IsKeyBoardOn)
                    {
                        HideKeyboard();
                        //Show top of grid
                        m_TIsg.TopmostRowIndex = 0;
                        m_TIsg.EnsureVisible(m_TIsg.ActiveRowIndex, m_TIsg.ActiveColumnIndex);
                        this.m_TIsg.Refresh();
                    }
                    else
                    {
                        // The active row is remembered so it can be scrolled to the top once the
                        // keyboard takes screen space.
                        currentrow = m_TIsg.ActiveRowIndex;

                        // Quantity and expiry date columns open the keyboard in numeric mode.
                        if (m_TIsg.ActiveColumnIndex == m_TIsg.Columns["Qtd"].Index
                            || m_TIsg.ActiveColumnIndex == m_TIsg.Columns["DtValid"].Index)
                        {
                            //Mudar para numerico
                            m_PnKeyboard.ChangeToNumeric();
                        }
                        ShowKeyboard();
                        //Keep same row height
                        m_TIsg.Rows.SetHeight(currentrow, 18);
                        //Show keyboard space
                        m_TIsg.TopmostRowIndex = currentrow;

                        this.m_TIsg.Refresh();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Método que mostra o teclado
        /// </summary>
        private void ShowKeyboard()
        {
            // Shows the keyboard only once; a second call while it is on does nothing.
            if (!m_IsKeyBoardOn)
            {
                m_IsKeyBoardOn = true;
                this.SuspendLayout();
                
                // All four controls are removed and added back with the keyboard panel placed
                // between the top toolbar and the bottom toolbar; in Windows Forms the collection
                // order decides the order in which docked controls take their edges.
                this.Controls.Remove(m_TIsg);
                this.Controls.Remove(m_Panel_lbl);
                this.Controls.Remove(m_tBarWinMenuTop);
                this.Controls.Remove(m_tBarWinMenuBottom);

                this.Controls.Add(m_TIsg);
                this.Controls.Add(m_Panel_lbl);
                this.Controls.Add(m_tBarWinMenuTop);

                this.Controls.Add(m_PnKeyboard);
                
                this.Controls.Add(m_tBarWinMenuBottom);

                // Layout is resumed without forcing it, after the whole order has been rebuilt.
                this.ResumeLayout(false);

                // Deixa o ícone respectivo em baixo referente ao Teclado
                PDAKeyboard.ShowKeyboardIcon(m_tBarWinMenuBottom, "m_tBarItem_KeyBoard");
            }
        }

        /// <summary>
        /// Método que escondi um teclado
        /// </summary>
        private void HideKeyboard()
        {
            // Only the keyboard panel is removed; the others keep the order set when it was shown.
            if (m_IsKeyBoardOn)
            {
                this.SuspendLayout();
                this.Controls.Remove(m_PnKeyboard);
                this.ResumeLayout(false);

                m_IsKeyBoardOn = false;

                // Deixa o ícone respectivo em baixo referente ao Teclado
                PDAKeyboard.HideKeyboardIcon(m_tBarWinMenuBottom, "m_tBarItem_KeyBoard");
            }
        }

        /// <summary>
        /// Mosta o menu de contexto
        /// </summary>
        private void SetContextMenu()
        {
            // The menu is placed just above the bottom toolbar with 18 pixels per item: a 320 high
            // form, a 25 high toolbar and one item give y = 320 - 25 - 18 = 277.
            int dx = this.m_tBarWinMenuBottom.Location.X;
            int dy = this.Height - this.m_tBarWinMenuBottom.Height - this.m_GridContextMenu_Opcoes.MenuItems.Count * 18;

            // The context menu is attached to the toolbar only for the call to Show and detached
            // again right after.
            this.m_tBarWinMenuBottom.ContextMenu = this.m_GridContextMenu_Opcoes;
            this.m_tBarWinMenuBottom.ContextMenu.Show(this, new System.Drawing.Point(dx, dy));
            this.m_tBarWinMenuBottom.ContextMenu = null;
        }
       
        /// <summary>
        /// Método que trata de remover a linha seleccionada da grelha
        /// </summary>
        private void m_cmnu_Apagar_Registo_Click(object sender, System.EventArgs e)
        {
            // verificar se índices r válidos.
            int lastrowidx = m_TIsg.Rows.Count - 2; //última row nunca será remov. r pois é a de inserção
            // lastrowidx is the last data row; with 3 data rows plus the insertion row, Count is
            // 4, lastrowidx 2 and the insertion row 3.
            int currentrowidx = m_TIsg.ActiveRowIndex;

            // A value below 0 means only the insertion row exists, so nothing can be deleted.
            if (lastrowidx < 0)
            {
                ShowMsgBox.ShowErr("Índice " + m_TIsg.ActiveRowIndex + " inválido");
                return;
            }

            if (currentrowidx >= 0 && currentrowidx <= lastrowidx)
            {
                DialogResult r = ShowMsgBox.ShowQuest("Tem a certeza que pretende remover o lançamento?");
                if (r == DialogResult.Yes)
                {
                    // id deste registo para ser apagado na bd.
                    if (m_db.RemoveRowLoteTblDtlhEV(Convert.ToInt32(m_TIsg.Rows[currentrowidx]["NrDt"])) == 0)
                    {
                        // Totals are reduced only after the database delete returns 0, by the
                        // deleted row's own Qtd and QtdAlt.
                        m_itemRec.Qtd -= Convert.ToDouble(m_TIsg.Rows[currentrowidx]["Qtd"]);
                        m_itemRec.QtdAlt -= Convert.ToInt32(m_TIsg.Rows[currentrowidx]["QtdAlt"]);

                        //depois de remover, estabelecer a estabilidade da grelha
                        //seleccionar última célula de entrada
                        //Caso se esteja a retirar linha restando outra activa na grelha
                        // activar célula da outra linha

                        int col_to_select_item = 0;
                        if (m_ctrlNrSerie)
                        {
                            col_to_select_item = m_TIsg.Columns["NrSerie"].Index;
                        }
                        else if (m_ctrlLotes)
                        {
                            col_to_select_item = m_TIsg.Columns["Lote"].Index;
                        }
                        else if (m_ctrlDtVal)
                        {
                            col_to_select_item = m_TIsg.Columns["DtValid"].Index;
                        }

                        // The insertion row is activated before the removal, so the row being
                        // removed is not the active one.
                        m_TIsg.ActivateCell((lastrowidx + 1), col_to_select_item);

                        // Removing an earlier row shifts the insertion row up by one but keeps it
                        // last.
                        m_TIsg.Rows.RemoveAt(currentrowidx);
                    }
                }
            }
        }

        /// <summary>
        /// Método que inicializa o contexto menu da grelha o grelha.
        /// </summary>
        private void InitGridContextMenu()
        {
            // Delete starts disabled every time the menu opens and is only re-enabled when a data
            // row is active.
            m_cmnu_Apagar_Registo.Enabled = false;
        }

        /// <summary>
        /// Método que inicializa o contexto menu da grelha o grelha.
        /// </summary>
        private void m_GridContextMenu_Opcoes_Popup(object sender, System.EventArgs e)
        {
            //última row nunca será removível pois é a de inserção
            int lastrowidx = m_TIsg.Rows.Count - 1;

            // With only the insertion row, Count - 1 is 0 and delete stays disabled; it is also
            // disabled while the insertion row itself is active.
            InitGridContextMenu();

            if (lastrowidx > 0 && m_TIsg.ActiveRowIndex != lastrowidx)
            {
                m_cmnu_Apagar_Registo.Enabled = true;
            }
        }
        #endregion

        #region Colocar labels

        // colocar labels do artigo
        private void ClearLabels()
        {
            // Clears both label texts.
            this.m_lbl_design.Text = "";
            this.m_lbl_valor.Text = "";
        }

        public void SetLabels(bool showPrice)
        {
            // The price is shown with two decimals and a euro sign only when asked, for example
            // 12.5 becomes "12,50€" or "12.50€" depending on the device culture.
            this.m_lbl_design.Text = m_itemArtUnL.Design;
            this.m_lbl_valor.Text = showPrice ? string.Format("{0:0.00}€", m_itemArtUnL.Preco) : "";
        }
        #endregion

        #region Eventos do pocket na PDA com NrSerie, Lote, DtValid e Qtd

        private void m_TIsg_EditingTextBox_GotFocus(object sender, EventArgs e)
        {
            // Every cell starts read-only; only cells of the insertion row can be opened, so
            // stored rows are never edited in place.
            m_TIsg.EditingTextBox.ReadOnly = true;

            // On the insertion row the key cell is always writable, and the other cells become
            // writable once the key cell holds a value.
            if (m_TIsg.ActiveRowIndex == m_TIsg.Rows.Count - 1)
            {
                if (m_ctrlNrSerie)
                {
                    if (m_TIsg.Columns[m_TIsg.ActiveColumnIndex].Name.Equals("NrSerie"))
                    {
                        m_TIsg.EditingTextBox.ReadOnly = false;
                    }
                    else if (!string.IsNullOrEmpty(m_TIsg.Rows[m_TIsg.ActiveRowIndex]["NrSerie"].ToString()))
                    {
                        // quando já existe nrserie inserido
                        m_TIsg.EditingTextBox.ReadOnly = false;
                    }
                }
                else if (m_ctrlLotes)
                {
                    if (m_TIsg.Columns[m_TIsg.ActiveColumnIndex].Name.Equals("Lote"))
                    {
                        m_TIsg.EditingTextBox.ReadOnly = false;
                    }
                    else if (!string.IsNullOrEmpty(m_TIsg.Rows[m_TIsg.ActiveRowIndex]["Lote"].ToString()))
                    {
                        // quando já existe lote inserido
                        m_TIsg.EditingTextBox.ReadOnly = false;
                    }
                }
                else if (m_ctrlDtVal)
                {
                    if (m_TIsg.Columns[m_TIsg.ActiveColumnIndex].Name.Equals("DtValid"))
                    {
                        m_TIsg.EditingTextBox.ReadOnly = false;
                    }
                    else if (!string.IsNullOrEmpty(m_TIsg.Rows[m_TIsg.ActiveRowIndex]["DtValid"].ToString()))
                    {
                        // quando já existe DtValid inserido
                        m_TIsg.EditingTextBox.ReadOnly = false;
                    }
                }
            }
        }

        /// <summary>
        /// Método que trata alteração da célula.
        /// </summary>
        private void m_TIsg_TextBoxEdit(object sender, TextBoxEditEventArgs e)
        {
            // Delete, Nothing and unknown events are cancelled; both insertions and updates run
            // through the same InsertIntotGrid path.
            switch (m_TIsg.CellEvent)
            {
                case TI_PDA.TI_Grid.TxtBoxEvtType.Delete:
                    e.Cancel = true;
                    break;
                case TI_PDA.TI_Grid.TxtBoxEvtType.Nothing:
                    e.Cancel = true;
                    break;
                case TI_PDA.TI_Grid.TxtBoxEvtType.Insertion:
                    InsertIntotGrid(e);
                    break;
                case TI_PDA.TI_Grid.TxtBoxEvtType.Update:
                    InsertIntotGrid(e);
                    break;
                default:
                    e.Cancel = true;
                    break;
            }
        }

        private void m_TIsg_SelectionChanging(object sender, SelectionChangingEventArgs e)
        {
            // A selection with no row is refused.
            if (e.NewActiveRowIndex == -1)
            {
                e.Cancel = true;
                return;
            }
            else if (e.OldActiveColumnIndex == e.NewActiveColumnIndex)
            {
                // não limpar se acerto na mesma célula (exemplo: out/in id pocket)
                return;
            }

            // Holds the mapping name of the key column that has to be filled before the user may
            // leave it.
            string nomeCelulaAntesOutLote = null;

            if (m_ctrlNrSerie)
            {
                nomeCelulaAntesOutLote = "NrSerie";
            }
            else if (m_ctrlLotes)
            {
                nomeCelulaAntesOutLote = "Lote";
            }
            else if (m_ctrlDtVal)
            {
                nomeCelulaAntesOutLote = "DtValid";
            }

            //desistencia de inserção caso nova celula não seja da inserção e celula vazia
            if (nomeCelulaAntesOutLote != null && e.NewActiveColumnIndex != m_TIsg.Columns[nomeCelulaAntesOutLote].Index
                && string.IsNullOrEmpty(m_TIsg.Rows[e.NewActiveRowIndex][nomeCelulaAntesOutLote].ToString()))
            {
                // Moving to another column while the key cell of the new row is empty abandons the
                // line; returning here also keeps the keyboard mode unchanged.
                e.Cancel = true;
                CancelLanc();
                return; //para não trocar o teclado
            }

            //verificar se mudança de célula e oo mesmo tempo mudança de teclado
            if (e.NewActiveColumnIndex == m_TIsg.Columns["Qtd"].Index
                            || e.NewActiveColumnIndex == m_TIsg.Columns["DtValid"].Index)
            {
                // The keyboard panel may be absent, in which case no mode change is made.
                if (m_PnKeyboard == null)
                    return;

                //Keyboard mode
                //Mudar para numerico caso tecla activa
                m_PnKeyboard.ChangeToNumeric();
            }
        }

        private void m_TIsg_EditingTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // controlar NrSerie e Lote
            m_TIsg.EditingTextBox.MaxLength = m_ctrlNrSerie ? 25 : 25;
            // Quantity cells accept at most 10 characters with three decimals through MaskDecimal.
            if (m_TIsg.ActiveColumnIndex == m_TIsg.Columns["Qtd"].Index)
            {
                //Temp numero dos digitos de utilizacao pela BD
                m_TIsg.EditingTextBox.MaxLength = 10;
                TI_MaskedTxtBoxExt.MaskDecimal(m_TIsg.EditingTextBox, e, 3);
            }
            // QtdAlt cells accept at most 6 characters of signed integer input; expiry date cells
            // use the date mask and keep the length of 25.
            if (m_TIsg.ActiveColumnIndex == m_TIsg.Columns["QtdAlt"].Index)
            {
                m_TIsg.EditingTextBox.MaxLength = 6;
                TI_MaskedTxtBoxExt.MaskNegAndPosNumbers(m_TIsg.EditingTextBox, e);
            }
            else if (m_TIsg.ActiveColumnIndex == m_TIsg.Columns["DtValid"].Index)
                TI_MaskedTxtBoxExt.MaskDate(m_TIsg.EditingTextBox, e);
        }
        #endregion
    }
}
