/*
 * Lets the user record lines for one stored document, identified by m_AiDoc, on a grid where the
 * last row is always an empty insertion row. An article code is typed or picked into that row and
 * a quantity follows. Load opens the BDGest connection and fills the grid from the saved lines.
 * Each committed cell edit reaches TextBoxEdit and then InsertIntotGrid. A code lookup fills
 * m_ItemArtUnL and the m_Ctrl* flags, which either open a dialog or are kept for the quantity
 * step, and ResetItemInfo clears them. The Obs tab saves a document note, the options menu sends,
 * clears or deletes lines, and Closing drops the header when ExisteRecolhaEV reports no lines.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Resco.Controls.CommonControls;
using System.Data.SqlServerCe;

using TI_PDA.Util;
using TI_PDA.BD;
using TaltaNor.BD;
using TI_PDA.SolmeRa.KeyBoard;
using TI_PDA.SolmeRa.ProgressBar;
using TI_PDA.TI_MaskedTextBox_Extention;
using TI_PDA.MsgBox;

using Resco.Controls.OutlookControls;
using Resco.Controls.SmartGrid;

using TaltaNor.Conn;
using TI_PDA.InfoMsgs;

namespace TaltaNor.Forms
{
	/// <summary>
	/// The form must be built with the constructor before it is shown, because Load uses m_AiDoc
	/// and m_TpDoc, which only the constructor sets.
	/// </summary>
	public class Form_InfoDoc : System.Windows.Forms.Form
	{
		/// <summary>
		/// Row key of the extra grid column that holds the strings "true" or "false". LoadData and
		/// SetRowContent write it from the lot, expiry and serial flags, and the options menu reads
		/// it to enable "Ver Detalhe".
		/// </summary>
		private const string m_Agr = "Agregacao";

		private System.ComponentModel.IContainer components;

		//Vars para usar no âmbito da classe
		private TaltaNor.BD.BDGest m_db = new TaltaNor.BD.BDGest(
			TI_PDA.Util.PDARegistry.GetFullDBPath());
		private Resco.Controls.CommonControls.TabControl m_tabPrincipal;
		private Resco.Controls.CommonControls.TabPage m_tabPage_Lct;
		private Resco.Controls.CommonControls.TabPage m_tabPage_Obs;
		private System.Windows.Forms.Label m_lbl_Obs;
		private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuBottom;
		private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuTop;
		
		//Export Doc Menu
		private Resco.Controls.CommonControls.ToolbarItem m_tBarItem_OptionsMenu;
		private Resco.Controls.CommonControls.ToolbarItem m_tBarItem_Sep1;
		private Resco.Controls.CommonControls.ToolbarItem m_tBarItem_KeyBoard;
		private Resco.Controls.CommonControls.ToolbarItem m_tBarItem_Sep2;
		private Resco.Controls.CommonControls.ToolbarItem m_tBarItem_Save;
		private Resco.Controls.CommonControls.ToolbarItem m_tbItem_Title;
		private Resco.Controls.CommonControls.ToolbarItem m_tbItem_Close;

		private TI_PDA.TI_Grid.TI_SmartGrid m_TIsg;

		//Propriedades dos estilos
		private System.Windows.Forms.ContextMenu m_GridContextMenu_Opcoes;
		private System.Windows.Forms.MenuItem m_cmnu_PesqArtigos;
		private System.Windows.Forms.MenuItem m_cmnu_Limpar_Rec;
		private System.Windows.Forms.MenuItem m_cmnu_Enviar_Rec;
		private System.Windows.Forms.MenuItem m_cmnu_Apagar_Registo;
		private System.Windows.Forms.Panel m_Panel_lbl;
		private System.Windows.Forms.Label m_lbl_design;
		private System.Windows.Forms.Label m_lbl_valor;
		private System.Windows.Forms.MenuItem m_cmnu_ObsLanc;
		private System.Windows.Forms.TextBox m_tBox_Obs;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem m_cmnu_VerAgr;
		private Resco.Controls.SmartGrid.Style Header;
		private Resco.Controls.SmartGrid.Style Qtd;
		private Resco.Controls.SmartGrid.Style CodArt_Lote;

		/// <summary>
		/// Document type copied from the header in the constructor. Load turns it into m_TpDocChar.
		/// </summary>
		private short m_TpDoc;
		private TI_PDA.SolmeRa.KeyBoard.SolmeRaKeyboard m_PnKeyboard; 
		/// <summary>
		/// True while the keyboard panel is docked on the form. ShowKeyboard and HideKeyboard test
		/// it, so calling either one twice in a row does nothing.
		/// </summary>
		private bool m_IsKeyBoardOn = false;
		private Resco.Controls.OutlookControls.ToolTip m_ToolTip;
		private System.Windows.Forms.MenuItem m_cmnu_ContRecolha;
		/// <summary>
		/// Article found for the code just entered in the insertion row. InsertKnowArt reads it
		/// when the quantity arrives, and ResetItemInfo sets it back to null.
		/// </summary>
		private TI_PDA.BD.FTBLArt_UnL m_ItemArtUnL;
		private Resco.Controls.SmartGrid.Style Qtd_neg;
		/// <summary>
		/// Set in ProcessInfoToInsert when the code lookup returns an article. InsertIntotGrid only
		/// accepts a quantity edit while it is true.
		/// </summary>
		private bool m_KnownArt;
		/// <summary>
		/// m_CtrlLotes, m_CtrlQtdAlt, m_CtrlNrSerie and m_CtrlDtVal are bits 0, 3, 2 and 1 of the
		/// article Flags. They choose the entry path, and SetRowContent uses three of them for the
		/// m_Agr cell.
		/// </summary>
		private bool m_CtrlLotes;
		private bool m_CtrlQtdAlt;
		private bool m_CtrlNrSerie;
        private bool m_CtrlDtVal;
        private TextBox m_tBox_Lanc;
        /// <summary>
        /// Builds the controls. Every options-menu entry except "Cont. Recolha" starts disabled,
        /// and the Popup handler enables them again by row state.
        /// </summary>
        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaltaNor.Forms.Form_InfoDoc));
			this.Header = new Resco.Controls.SmartGrid.Style();
			this.Qtd = new Resco.Controls.SmartGrid.Style();
			this.CodArt_Lote = new Resco.Controls.SmartGrid.Style();
			this.Qtd_neg = new Resco.Controls.SmartGrid.Style();
			this.m_tBarItem_OptionsMenu = new Resco.Controls.CommonControls.ToolbarItem();
			this.m_tBarItem_Sep1 = new Resco.Controls.CommonControls.ToolbarItem();
			this.m_tBarItem_KeyBoard = new Resco.Controls.CommonControls.ToolbarItem();
			this.m_tBarItem_Sep2 = new Resco.Controls.CommonControls.ToolbarItem();
			this.m_tBarItem_Save = new Resco.Controls.CommonControls.ToolbarItem();
			this.m_tbItem_Title = new Resco.Controls.CommonControls.ToolbarItem();
			this.m_tbItem_Close = new Resco.Controls.CommonControls.ToolbarItem();
			this.m_tBarWinMenuBottom = new Resco.Controls.CommonControls.ToolbarControl();
			this.m_GridContextMenu_Opcoes = new System.Windows.Forms.ContextMenu();
			this.m_cmnu_PesqArtigos = new System.Windows.Forms.MenuItem();
			this.m_cmnu_ObsLanc = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.m_cmnu_Enviar_Rec = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.m_cmnu_Apagar_Registo = new System.Windows.Forms.MenuItem();
			this.m_cmnu_Limpar_Rec = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.m_cmnu_VerAgr = new System.Windows.Forms.MenuItem();
			this.m_cmnu_ContRecolha = new System.Windows.Forms.MenuItem();
			this.m_tBarWinMenuTop = new Resco.Controls.CommonControls.ToolbarControl();
			this.m_tabPrincipal = new Resco.Controls.CommonControls.TabControl();
			this.m_tabPage_Lct = new Resco.Controls.CommonControls.TabPage();
			this.m_TIsg = new TI_PDA.TI_Grid.TI_SmartGrid();
			this.m_ToolTip = new Resco.Controls.OutlookControls.ToolTip();
			this.m_Panel_lbl = new System.Windows.Forms.Panel();
			this.m_tBox_Lanc = new System.Windows.Forms.TextBox();
			this.m_lbl_valor = new System.Windows.Forms.Label();
			this.m_lbl_design = new System.Windows.Forms.Label();
			this.m_tabPage_Obs = new Resco.Controls.CommonControls.TabPage();
			this.m_tBox_Obs = new System.Windows.Forms.TextBox();
			this.m_lbl_Obs = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.m_tabPrincipal)).BeginInit();
			this.m_tabPrincipal.SuspendLayout();
			this.m_tabPage_Lct.SuspendLayout();
			this.m_TIsg.SuspendLayout();
			this.m_Panel_lbl.SuspendLayout();
			this.m_tabPage_Obs.SuspendLayout();
			this.SuspendLayout();
			// 
			// Header
			// 
			this.Header.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.Header.ForeColor = System.Drawing.Color.White;
			this.Header.Name = "Header";
			this.Header.TextAlignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
			// 
			// Qtd
			// 
			this.Qtd.BackColor = System.Drawing.Color.Silver;
			this.Qtd.FormatString = "{0:0.000}";
			this.Qtd.Name = "Qtd";
			this.Qtd.TextAlignment = Resco.Controls.SmartGrid.Alignment.TopCenter;
			// 
			// CodArt_Lote
			// 
			this.CodArt_Lote.BackColor = System.Drawing.Color.Silver;
			this.CodArt_Lote.Name = "CodArt_Lote";
			this.CodArt_Lote.TextAlignment = Resco.Controls.SmartGrid.Alignment.TopRight;
			// 
			// Qtd_neg
			// 
			this.Qtd_neg.BackColor = System.Drawing.Color.Silver;
			this.Qtd_neg.ForeColor = System.Drawing.Color.Red;
			this.Qtd_neg.FormatString = "{0:0.00}";
			this.Qtd_neg.Name = "Qtd_neg";
			this.Qtd_neg.TextAlignment = Resco.Controls.SmartGrid.Alignment.TopCenter;
			// 
			// m_tBarItem_OptionsMenu
			// 
			this.m_tBarItem_OptionsMenu.BackColor = System.Drawing.Color.Transparent;
			this.m_tBarItem_OptionsMenu.CustomSize = new System.Drawing.Size(60, 25);
			this.m_tBarItem_OptionsMenu.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_tBarItem_OptionsMenu.ForeColor = System.Drawing.Color.White;
			this.m_tBarItem_OptionsMenu.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
			this.m_tBarItem_OptionsMenu.Name = "m_tBarItem_OptionsMenu";
			this.m_tBarItem_OptionsMenu.Text = "Opções";
			this.m_tBarItem_OptionsMenu.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleRight;
			this.m_tBarItem_OptionsMenu.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Text;
			// 
			// m_tBarItem_Sep1
			// 
			this.m_tBarItem_Sep1.CustomSize = new System.Drawing.Size(48, 0);
			this.m_tBarItem_Sep1.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
			this.m_tBarItem_Sep1.Name = "m_tBarItem_Sep1";
			this.m_tBarItem_Sep1.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.None;
			// 
			// m_tBarItem_KeyBoard
			// 
			this.m_tBarItem_KeyBoard.AutoTransparent = true;
			this.m_tBarItem_KeyBoard.BackColor = System.Drawing.Color.Transparent;
			this.m_tBarItem_KeyBoard.CustomSize = new System.Drawing.Size(24, 24);
			this.m_tBarItem_KeyBoard.ImageAlignment = Resco.Controls.CommonControls.Alignment.BottomCenter;
			this.m_tBarItem_KeyBoard.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("m_tBarItem_KeyBoard.ImageDefault")));
			this.m_tBarItem_KeyBoard.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("m_tBarItem_KeyBoard.ImagePressed")));
			this.m_tBarItem_KeyBoard.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
			this.m_tBarItem_KeyBoard.Name = "m_tBarItem_KeyBoard";
			this.m_tBarItem_KeyBoard.StretchImage = true;
			this.m_tBarItem_KeyBoard.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Text;
			// 
			// m_tBarItem_Sep2
			// 
			this.m_tBarItem_Sep2.BackColor = System.Drawing.Color.Transparent;
			this.m_tBarItem_Sep2.CustomSize = new System.Drawing.Size(75, 0);
			this.m_tBarItem_Sep2.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
			this.m_tBarItem_Sep2.Name = "m_tBarItem_Sep2";
			this.m_tBarItem_Sep2.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.None;
			// 
			// m_tBarItem_Save
			// 
			this.m_tBarItem_Save.AutoTransparent = true;
			this.m_tBarItem_Save.BackColor = System.Drawing.Color.Transparent;
			this.m_tBarItem_Save.CustomSize = new System.Drawing.Size(24, 24);
			this.m_tBarItem_Save.ImageAlignment = Resco.Controls.CommonControls.Alignment.TopCenter;
			this.m_tBarItem_Save.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("m_tBarItem_Save.ImageDefault")));
			this.m_tBarItem_Save.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("m_tBarItem_Save.ImagePressed")));
			this.m_tBarItem_Save.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
			this.m_tBarItem_Save.Name = "m_tBarItem_Save";
			this.m_tBarItem_Save.StretchImage = true;
			this.m_tBarItem_Save.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
			this.m_tBarItem_Save.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Text;
			// 
			// m_tbItem_Title
			// 
			this.m_tbItem_Title.BackColor = System.Drawing.Color.Black;
			this.m_tbItem_Title.CustomSize = new System.Drawing.Size(210, 20);
			this.m_tbItem_Title.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.m_tbItem_Title.ForeColor = System.Drawing.Color.White;
			this.m_tbItem_Title.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
			this.m_tbItem_Title.Name = "m_tbItem_Title";
			this.m_tbItem_Title.Text = "Título variável";
			this.m_tbItem_Title.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
			// 
			// m_tbItem_Close
			// 
			this.m_tbItem_Close.BackColor = System.Drawing.Color.Black;
			this.m_tbItem_Close.CustomSize = new System.Drawing.Size(0, 0);
			this.m_tbItem_Close.ForeColor = System.Drawing.Color.White;
			this.m_tbItem_Close.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("m_tbItem_Close.ImageDefault")));
			this.m_tbItem_Close.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("m_tbItem_Close.ImagePressed")));
			this.m_tbItem_Close.Name = "m_tbItem_Close";
			this.m_tbItem_Close.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Text;
			// 
			// m_tBarWinMenuBottom
			// 
			this.m_tBarWinMenuBottom.BackColor = System.Drawing.Color.Black;
			this.m_tBarWinMenuBottom.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("m_tBarWinMenuBottom.BackgroundImage")));
			this.m_tBarWinMenuBottom.ContextMenu = this.m_GridContextMenu_Opcoes;
			this.m_tBarWinMenuBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_tBarWinMenuBottom.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.m_tBarWinMenuBottom.Items.Add(this.m_tBarItem_OptionsMenu);
			this.m_tBarWinMenuBottom.Items.Add(this.m_tBarItem_Sep1);
			this.m_tBarWinMenuBottom.Items.Add(this.m_tBarItem_KeyBoard);
			this.m_tBarWinMenuBottom.Items.Add(this.m_tBarItem_Sep2);
			this.m_tBarWinMenuBottom.Items.Add(this.m_tBarItem_Save);
			this.m_tBarWinMenuBottom.ItemsAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
			this.m_tBarWinMenuBottom.Location = new System.Drawing.Point(0, 295);
			this.m_tBarWinMenuBottom.Name = "m_tBarWinMenuBottom";
			this.m_tBarWinMenuBottom.SelectedIndex = -1;
			this.m_tBarWinMenuBottom.Size = new System.Drawing.Size(240, 25);
			this.m_tBarWinMenuBottom.TabIndex = 19;
			this.m_tBarWinMenuBottom.ItemEntered += new System.EventHandler(this.m_tBarWinMenuBottom_ItemEntered);
			// 
			// m_GridContextMenu_Opcoes
			// 
			this.m_GridContextMenu_Opcoes.MenuItems.Add(this.m_cmnu_PesqArtigos);
			this.m_GridContextMenu_Opcoes.MenuItems.Add(this.m_cmnu_ObsLanc);
			this.m_GridContextMenu_Opcoes.MenuItems.Add(this.menuItem4);
			this.m_GridContextMenu_Opcoes.MenuItems.Add(this.m_cmnu_Enviar_Rec);
			this.m_GridContextMenu_Opcoes.MenuItems.Add(this.menuItem2);
			this.m_GridContextMenu_Opcoes.MenuItems.Add(this.m_cmnu_Apagar_Registo);
			this.m_GridContextMenu_Opcoes.MenuItems.Add(this.m_cmnu_Limpar_Rec);
			this.m_GridContextMenu_Opcoes.MenuItems.Add(this.menuItem3);
			this.m_GridContextMenu_Opcoes.MenuItems.Add(this.m_cmnu_VerAgr);
			this.m_GridContextMenu_Opcoes.MenuItems.Add(this.m_cmnu_ContRecolha);
			this.m_GridContextMenu_Opcoes.Popup += new System.EventHandler(this.m_GridContextMenu_Opcoes_Popup);
			// 
			// m_cmnu_PesqArtigos
			// 
			this.m_cmnu_PesqArtigos.Enabled = false;
			this.m_cmnu_PesqArtigos.Text = "Pesquisar Artigos";
			this.m_cmnu_PesqArtigos.Click += new System.EventHandler(this.m_cmnu_PesqArtigos_Click);
			// 
			// m_cmnu_ObsLanc
			// 
			this.m_cmnu_ObsLanc.Enabled = false;
			this.m_cmnu_ObsLanc.Text = "Obs. Lançamento";
			this.m_cmnu_ObsLanc.Click += new System.EventHandler(this.m_cmnu_InsObsLanc_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Text = "-";
			// 
			// m_cmnu_Enviar_Rec
			// 
			this.m_cmnu_Enviar_Rec.Enabled = false;
			this.m_cmnu_Enviar_Rec.Text = "ENVIAR RECOLHA";
			this.m_cmnu_Enviar_Rec.Click += new System.EventHandler(this.m_cmnu_Enviar_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "-";
			// 
			// m_cmnu_Apagar_Registo
			// 
			this.m_cmnu_Apagar_Registo.Enabled = false;
			this.m_cmnu_Apagar_Registo.Text = "APAGAR REGISTO";
			this.m_cmnu_Apagar_Registo.Click += new System.EventHandler(this.m_cmnu_Apagar_Registo_Click);
			// 
			// m_cmnu_Limpar_Rec
			// 
			this.m_cmnu_Limpar_Rec.Enabled = false;
			this.m_cmnu_Limpar_Rec.Text = "LIMPAR RECOLHA";
			this.m_cmnu_Limpar_Rec.Click += new System.EventHandler(this.m_cmnu_Limpar_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Text = "-";
			// 
			// m_cmnu_VerAgr
			// 
			this.m_cmnu_VerAgr.Enabled = false;
			this.m_cmnu_VerAgr.Text = "Ver Detalhe";
			this.m_cmnu_VerAgr.Click += new System.EventHandler(this.m_cmnu_VerAgr_Click);
			// 
			// m_cmnu_ContRecolha
			// 
			this.m_cmnu_ContRecolha.Text = "Cont. Recolha";
			this.m_cmnu_ContRecolha.Click += new System.EventHandler(this.m_cmnu_ContRecolha_Click);
			// 
			// m_tBarWinMenuTop
			// 
			this.m_tBarWinMenuTop.BackColor = System.Drawing.Color.Black;
			this.m_tBarWinMenuTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_tBarWinMenuTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_tBarWinMenuTop.Items.Add(this.m_tbItem_Title);
			this.m_tBarWinMenuTop.Items.Add(this.m_tbItem_Close);
			this.m_tBarWinMenuTop.ItemsAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
			this.m_tBarWinMenuTop.Location = new System.Drawing.Point(0, 0);
			this.m_tBarWinMenuTop.Name = "m_tBarWinMenuTop";
			this.m_tBarWinMenuTop.SelectedIndex = -1;
			this.m_tBarWinMenuTop.Size = new System.Drawing.Size(240, 29);
			this.m_tBarWinMenuTop.TabIndex = 20;
			this.m_tBarWinMenuTop.ItemEntered += new System.EventHandler(this.m_tBarWinMenuTop_ItemEntered);
			// 
			// m_tabPrincipal
			// 
			this.m_tabPrincipal.BackColor = System.Drawing.Color.Black;
			this.m_tabPrincipal.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("m_tabPrincipal.BackgroundImage")));
			this.m_tabPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tabPrincipal.DockType = Resco.Controls.CommonControls.TabsDockType.Fixed;
			this.m_tabPrincipal.ForeColor = System.Drawing.Color.White;
			this.m_tabPrincipal.ItemsAlignment = Resco.Controls.CommonControls.Alignment.TopLeft;
			this.m_tabPrincipal.Location = new System.Drawing.Point(0, 29);
			this.m_tabPrincipal.Name = "m_tabPrincipal";
			this.m_tabPrincipal.SelectedIndex = 0;
			this.m_tabPrincipal.Size = new System.Drawing.Size(240, 266);
			this.m_tabPrincipal.TabIndex = 2;
			this.m_tabPrincipal.TabPages.Add(this.m_tabPage_Lct);
			this.m_tabPrincipal.TabPages.Add(this.m_tabPage_Obs);
			this.m_tabPrincipal.ToolbarSize = new System.Drawing.Size(240, 52);
			this.m_tabPrincipal.ItemEntered += new System.EventHandler(this.m_tabPrincipal_ItemEntered);
			// 
			// m_tabPage_Lct
			// 
			this.m_tabPage_Lct.BackColor = System.Drawing.Color.LightGray;
			this.m_tabPage_Lct.Controls.Add(this.m_TIsg);
			this.m_tabPage_Lct.Controls.Add(this.m_Panel_lbl);
			this.m_tabPage_Lct.Location = new System.Drawing.Point(0, 0);
			this.m_tabPage_Lct.Name = "m_tabPage_Lct";
			this.m_tabPage_Lct.Size = new System.Drawing.Size(240, 214);
			this.m_tabPage_Lct.TabItem.BackColor = System.Drawing.Color.Black;
			this.m_tabPage_Lct.TabItem.CustomSize = new System.Drawing.Size(48, 48);
			this.m_tabPage_Lct.TabItem.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.m_tabPage_Lct.TabItem.ImageAlignment = Resco.Controls.CommonControls.Alignment.BottomLeft;
			this.m_tabPage_Lct.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault")));
			this.m_tabPage_Lct.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed")));
			this.m_tabPage_Lct.TabItem.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
			this.m_tabPage_Lct.TabItem.Name = "Lct";
			this.m_tabPage_Lct.TabItem.StretchImage = true;
			// 
			// m_TIsg
			// 
			this.m_TIsg.BackColor = System.Drawing.Color.White;
			this.m_TIsg.BackgroundColor = System.Drawing.Color.LightGray;
			this.m_TIsg.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_TIsg.Controls.Add(this.m_ToolTip);
			this.m_TIsg.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_TIsg.Font = new System.Drawing.Font("Tahoma", 10F);
			this.m_TIsg.FullRowSelect = true;
			this.m_TIsg.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(201)), ((System.Byte)(220)), ((System.Byte)(233)));
			this.m_TIsg.HeaderForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.m_TIsg.HeaderVistaStyle = true;
			this.m_TIsg.KeyNavigation = true;
			this.m_TIsg.Location = new System.Drawing.Point(0, 44);
			this.m_TIsg.Name = "m_TIsg";
			this.m_TIsg.RowHeight = 18;
			this.m_TIsg.RowMapping = null;
			this.m_TIsg.ScrollHeight = 0;
			this.m_TIsg.ScrollWidth = -1;
			this.m_TIsg.ShowToolTips = true;
			this.m_TIsg.Size = new System.Drawing.Size(240, 170);
			this.m_TIsg.Styles.Add(this.Header);
			this.m_TIsg.Styles.Add(this.Qtd);
			this.m_TIsg.Styles.Add(this.CodArt_Lote);
			this.m_TIsg.Styles.Add(this.Qtd_neg);
			this.m_TIsg.TabIndex = 2;
			this.m_TIsg.TouchScrolling = true;
			this.m_TIsg.TextBoxEdit += new Resco.Controls.SmartGrid.TextBoxEditHandler(this.m_TIsg_TextBoxEdit);
			this.m_TIsg.SelectionChanging += new Resco.Controls.SmartGrid.SelectionChangingHandler(this.m_TIsg_SelectionChanging);
			// 
			// m_ToolTip
			// 
			this.m_ToolTip.ForeColor = System.Drawing.SystemColors.InfoText;
			this.m_ToolTip.GradientBackColor = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, Resco.Controls.OutlookControls.FillDirection.TopToBottom);
			this.m_ToolTip.Location = new System.Drawing.Point(45, 52);
			this.m_ToolTip.Name = "m_ToolTip";
			this.m_ToolTip.Size = new System.Drawing.Size(152, 23);
			this.m_ToolTip.TabIndex = 4;
			this.m_ToolTip.Visible = false;
			// 
			// m_Panel_lbl
			// 
			this.m_Panel_lbl.BackColor = System.Drawing.Color.LightGray;
			this.m_Panel_lbl.Controls.Add(this.m_tBox_Lanc);
			this.m_Panel_lbl.Controls.Add(this.m_lbl_valor);
			this.m_Panel_lbl.Controls.Add(this.m_lbl_design);
			this.m_Panel_lbl.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_Panel_lbl.Location = new System.Drawing.Point(0, 0);
			this.m_Panel_lbl.Name = "m_Panel_lbl";
			this.m_Panel_lbl.Size = new System.Drawing.Size(240, 44);
			// 
			// m_tBox_Lanc
			// 
			this.m_tBox_Lanc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_tBox_Lanc.BackColor = System.Drawing.Color.LightGray;
			this.m_tBox_Lanc.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_tBox_Lanc.Location = new System.Drawing.Point(0, 23);
			this.m_tBox_Lanc.MaxLength = 32;
			this.m_tBox_Lanc.Name = "m_tBox_Lanc";
			this.m_tBox_Lanc.ReadOnly = true;
			this.m_tBox_Lanc.Size = new System.Drawing.Size(161, 21);
			this.m_tBox_Lanc.TabIndex = 2;
			this.m_tBox_Lanc.KeyUp += new System.Windows.Forms.KeyEventHandler(this.m_tBox_Lanc_KeyUp);
			this.m_tBox_Lanc.LostFocus += new System.EventHandler(this.m_tBox_Lanc_LostFocus);
			// 
			// m_lbl_valor
			// 
			this.m_lbl_valor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lbl_valor.BackColor = System.Drawing.Color.LightGray;
			this.m_lbl_valor.Location = new System.Drawing.Point(167, 20);
			this.m_lbl_valor.Name = "m_lbl_valor";
			this.m_lbl_valor.Size = new System.Drawing.Size(73, 22);
			this.m_lbl_valor.Text = "0,00";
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
			// m_tabPage_Obs
			// 
			this.m_tabPage_Obs.BackColor = System.Drawing.Color.LightGray;
			this.m_tabPage_Obs.Controls.Add(this.m_tBox_Obs);
			this.m_tabPage_Obs.Controls.Add(this.m_lbl_Obs);
			this.m_tabPage_Obs.Location = new System.Drawing.Point(0, 0);
			this.m_tabPage_Obs.Name = "m_tabPage_Obs";
			this.m_tabPage_Obs.Size = new System.Drawing.Size(240, 214);
			this.m_tabPage_Obs.TabItem.BackColor = System.Drawing.Color.Black;
			this.m_tabPage_Obs.TabItem.CustomSize = new System.Drawing.Size(48, 48);
			this.m_tabPage_Obs.TabItem.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.m_tabPage_Obs.TabItem.ForeColor = System.Drawing.Color.Gray;
			this.m_tabPage_Obs.TabItem.ImageAlignment = Resco.Controls.CommonControls.Alignment.BottomLeft;
			this.m_tabPage_Obs.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault1")));
			this.m_tabPage_Obs.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed1")));
			this.m_tabPage_Obs.TabItem.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
			this.m_tabPage_Obs.TabItem.Name = "Obs";
			this.m_tabPage_Obs.TabItem.StretchImage = true;
			this.m_tabPage_Obs.TabItem.Text = "Obs.";
			this.m_tabPage_Obs.TabItem.TextAlignment = Resco.Controls.CommonControls.Alignment.BottomRight;
			// 
			// m_tBox_Obs
			// 
			this.m_tBox_Obs.BackColor = System.Drawing.Color.WhiteSmoke;
			this.m_tBox_Obs.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_tBox_Obs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tBox_Obs.Font = new System.Drawing.Font("Tahoma", 10F);
			this.m_tBox_Obs.Location = new System.Drawing.Point(0, 20);
			this.m_tBox_Obs.MaxLength = 20;
			this.m_tBox_Obs.Multiline = true;
			this.m_tBox_Obs.Name = "m_tBox_Obs";
			this.m_tBox_Obs.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.m_tBox_Obs.Size = new System.Drawing.Size(240, 194);
			this.m_tBox_Obs.TabIndex = 0;
			this.m_tBox_Obs.GotFocus += new System.EventHandler(this.m_edt_Obs_GotFocus);
			// 
			// m_lbl_Obs
			// 
			this.m_lbl_Obs.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_lbl_Obs.Font = new System.Drawing.Font("Tahoma", 11F);
			this.m_lbl_Obs.Location = new System.Drawing.Point(0, 0);
			this.m_lbl_Obs.Name = "m_lbl_Obs";
			this.m_lbl_Obs.Size = new System.Drawing.Size(240, 20);
			this.m_lbl_Obs.Text = "Observações do Documento";
			this.m_lbl_Obs.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// Form_InfoDoc
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.LightGray;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Controls.Add(this.m_tabPrincipal);
			this.Controls.Add(this.m_tBarWinMenuTop);
			this.Controls.Add(this.m_tBarWinMenuBottom);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Location = new System.Drawing.Point(0, 0);
			this.MinimizeBox = false;
			this.Name = "Form_InfoDoc";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.Form_InfoDoc_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_InfoDoc_Closing);
			((System.ComponentModel.ISupportInitialize)(this.m_tabPrincipal)).EndInit();
			this.m_tabPrincipal.ResumeLayout(false);
			this.m_tabPage_Lct.ResumeLayout(false);
			this.m_TIsg.ResumeLayout(false);
			this.m_Panel_lbl.ResumeLayout(false);
			this.m_tabPage_Obs.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Enter in the notes box saves the document note, the same as the Save toolbar button.
		/// </summary>
		private void m_tBox_Obs_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
			if (e.KeyCode.Equals(Keys.Enter)) {
                SetObsDoc();
            }
        }

		/// <summary>
		/// Disposes the designer components container, if one exists, before the base form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void Form_Inicial_EvtOrientationChanged()
		{
			RedrawScenario();
		}

		/// <summary>
		/// Document key. It is -1 until the constructor copies item.AI_Doc.
		/// </summary>
		private int m_AiDoc=-1;
		/// <summary>
		/// The first character of the document code. Load sets it, and 'V' turns on price display
		/// in the labels.
		/// </summary>
		private char m_TpDocChar = 'E';

		//Construtor
		public Form_InfoDoc(TI_PDA.BD.FTBLDocHdr item, string docname) {
            // Stores only the document key and type, sets the title to docname, and wires the grid
            // editor events that InitializeComponent does not cover.
            InitializeComponent();
			m_tBarWinMenuTop.Items[0].Text = docname;
			//delegados
			m_tBox_Obs.KeyUp += new KeyEventHandler(m_tBox_Obs_KeyUp);
			//Grelha
			m_TIsg.Rows.SetHeight(18);
			// A limit of 29 characters for article codes. The KeyPress handler puts the limit back
			// to 29 after the Qtd column has lowered it to 10.
			m_TIsg.EditingTextBox.MaxLength = 29;
			//Eventos da grelha
			m_TIsg.EditingTextBox.GotFocus += new System.EventHandler(this.m_TIsg_EditingTextBox_GotFocus);
			m_TIsg.EditingTextBox.LostFocus += new System.EventHandler(this.m_TIsg_EditingTextBox_LostFocus);
			m_TIsg.EditingTextBox.KeyPress += new KeyPressEventHandler(this.m_TIsg_EditingTextBox_KeyPress);

			//Funções
			TI_PDA.Util.PDAToolBar.ReDrawFormCloseBtn(m_tBarWinMenuTop, 0, this.Width);

			// The keyboard panel is created here but only added to Controls by ShowKeyboard.
			m_PnKeyboard = new TI_PDA.SolmeRa.KeyBoard.SolmeRaKeyboard(true, this.Width);

			this.m_AiDoc = item.AI_Doc;
			this.m_TpDoc = item.TpDoc;
		}

        public string ObsDoc
        {
			get { return m_tBox_Obs.Text; }
			set {
				m_tBox_Obs.Text = value;
			}
		}

		/* ******************** Métodos e Funções COMUNS ******************** */

		//Load do Form
		private void Form_InfoDoc_Load(object sender, System.EventArgs e)
		{
			// Pumping messages twice lets the wait cursor appear before the database open blocks
			// the thread.
			Cursor.Current = Cursors.WaitCursor;
			Application.DoEvents(); Application.DoEvents();

			//Abrir Base de Dados
			if(m_db.OpenConnection()!=0)
			{
				// On a failed open, Close still raises Closing, which calls ExisteRecolhaEV and
				// CloseConnection again.
				m_db.CloseConnection();
				TI_PDA.MsgBox.ShowMsgBox.ShowErr(Form_InfoDoc_Msgs.GetMsg(
					Form_InfoDoc_MsgsCode.ConnectToBDE, new string[0]));
				this.Close();
				return;
			}
            else
            {
				// The grid is filled only after m_TpDocChar is known, because the selection
				// handler uses that character to decide whether prices are shown.
				m_TpDocChar = TI_PDA.Util.Code.DocID(m_TpDoc,0)[0];

				// Inicializar Grid
				InitializeGrid();

				// Selecting the lines tab and applying its toolbar layout gives the grid editor
				// focus on the insertion cell.
				m_tabPrincipal.SelectedTab = m_tabPage_Lct;
				this.ShowTbarBottonItems(m_tabPrincipal.SelectedTab.Name);
			}
			Cursor.Current = Cursors.Default;
        }

		/// <summary>
		/// Runs for every close path, including the failed open and "Limpar". When ExisteRecolhaEV
		/// returns false for m_AiDoc, the header row is deleted before the connection closes.
		/// </summary>
		private void Form_InfoDoc_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!m_db.ExisteRecolhaEV(m_AiDoc))
            {
				m_db.RemoveRowTblDocHdr(m_AiDoc);
			}
			m_db.CloseConnection();
		}

		private void RedrawScenario()
		{
			TI_PDA.Util.PDAToolBar.ReDrawFormCloseBtn(m_tBarWinMenuTop, 0, this.Width); //caso sej landscape expanco o lbl do título
		}

		private void m_tBarWinMenuTop_ItemEntered(object sender, EventArgs e)
		{
			if(m_tBarWinMenuTop.SelectedIndex >= 0) {
				switch (m_tBarWinMenuTop.Items[m_tBarWinMenuTop.SelectedIndex].Name) {
					case "m_tbItem_Close":
						if (TI_PDA.MsgBox.ShowMsgBox.ShowQuest("Tem a certeza que pretende suspender a recolha?") == DialogResult.Yes) {
							this.Close();
						}
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Dispatches on the name of the toolbar item that was pressed. SelectedIndex below 0 means
		/// no item is selected.
		/// </summary>
		private void m_tBarWinMenuBottom_ItemEntered(object sender, System.EventArgs e)
        {
			if (m_tBarWinMenuBottom.SelectedIndex < 0)
				return;

			switch (m_tBarWinMenuBottom.Items[m_tBarWinMenuBottom.SelectedIndex].Name)
			{
				case "m_tBarItem_OptionsMenu":
                    if (m_tabPrincipal.SelectedTab.Equals(m_tabPage_Lct))
						ShowContextMenu(m_tabPage_Lct.Name);
					break;

				// Toggles the on-screen keyboard. On hide it scrolls back to the top, then makes
				// the active row visible again.
				case "m_tBarItem_KeyBoard":
					if (m_IsKeyBoardOn){
						this.HideKeyboard();
						m_TIsg.TopmostRowIndex = 0;
						m_TIsg.EnsureVisible(m_TIsg.ActiveRowIndex, 0);
						m_TIsg.Refresh();
					}
					else{
                        if (m_tabPrincipal.SelectedTab.Equals(m_tabPage_Lct))
                        {
							// Holds the active row index despite its name. It is used to keep that
							// row at the top of the shorter grid once the keyboard takes space.
							int RowsHeight = m_TIsg.ActiveRowIndex;
							if (m_TIsg.ActiveColumnIndex == m_TIsg.Columns["Qtd"].Index)
							{	
								m_PnKeyboard.ChangeToNumeric();
							}
							this.ShowKeyboard();
							m_TIsg.Rows.SetHeight(RowsHeight, 18);
							m_TIsg.TopmostRowIndex = RowsHeight;
							m_TIsg.Refresh();
						}
						else
							this.ShowKeyboard();
					}
					break;

				case "m_tBarItem_Save":
					SetObsDoc();
					break;

				default:
					break;
			}
		}

        /// <summary>
        /// Writes the notes text to the document header. Only CR and LF are trimmed, and only at
        /// the two ends, so inner line breaks stay.
        /// </summary>
        private void SetObsDoc()
        {
			// Empty notes are never written, so a note that was saved earlier cannot be cleared
			// from here.
			if (!string.IsNullOrEmpty(m_tBox_Obs.Text))
			{
				// Zero from UpdateObsDoc__TBL_DocHdr is treated as success. Then a message is
				// shown and the user is sent back to the lines tab.
				if (m_db.UpdateObsDoc__TBL_DocHdr(new TI_PDA.BD.FTBLDocHdr(m_AiDoc, m_TpDoc, m_tBox_Obs.Text.Trim(new char[] { '\r', '\n' }))) == 0)
				{
					TI_PDA.MsgBox.ShowMsgBox.Show(TI_PDA.InfoMsgs.Form_InfoDoc_Msgs.GetMsg(TI_PDA.InfoMsgs.Form_InfoDoc_MsgsCode.DocRefreshed, new string[0]));
					m_tabPrincipal.SelectedTab = m_tabPage_Lct;
					ShowTbarBottonItems(m_tabPage_Lct.Name);
				}
			}
		}

        private void ShowTbarBottonItems(string tabName)
        {
			switch (tabName)
			{
				case "m_tabPage_Lct":
					SetTBartOptionToTabLct();
					break;
				case "m_tabPage_Obs":
					SetTBartOptionToTabObs();
					break;
				default:
					break;
			}
		}

        /// <summary>
        /// On the notes tab the options button is hidden, Save is shown, and focus goes to the
        /// notes box.
        /// </summary>
        private void SetTBartOptionToTabObs()
        {
			// Retirar Opções
			m_tBarWinMenuBottom.Items[TI_PDA.Util.PDAToolBar.GetItemIndex(m_tBarWinMenuBottom,"m_tBarItem_OptionsMenu")].Visible = false;
			m_tBarWinMenuBottom.Items[TI_PDA.Util.PDAToolBar.GetItemIndex(m_tBarWinMenuBottom, "m_tBarItem_Save")].Visible = true;
			m_tBarWinMenuBottom.ItemsAlignment = Resco.Controls.CommonControls.Alignment.MiddleRight;

			m_tBox_Obs.Focus();
		}

        /// <summary>
        /// The reverse of the notes layout. Save is hidden, options are shown, and focus returns to
        /// the grid editor.
        /// </summary>
        private void SetTBartOptionToTabLct()
        {
			// Retirar e Mostrar Opcoes 
			m_tBarWinMenuBottom.Items[TI_PDA.Util.PDAToolBar.GetItemIndex(m_tBarWinMenuBottom, "m_tBarItem_Save")].Visible = false;
			m_tBarWinMenuBottom.Items[TI_PDA.Util.PDAToolBar.GetItemIndex(m_tBarWinMenuBottom, "m_tBarItem_OptionsMenu")].Visible = true;
			m_tBarWinMenuBottom.ItemsAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
			m_TIsg.EditingTextBox.Focus();
		}

        private void m_edt_Obs_GotFocus(object sender, EventArgs e)
        {
		  	m_PnKeyboard.ChangeToAlfabetic();
		}

        private void m_tabPrincipal_ItemEntered(object sender, EventArgs e)
        {
			switch (m_tabPrincipal.SelectedTab.Name)
			{
				case "m_tabPage_Lct":
					ShowTbarBottonItems(m_tabPage_Lct.Name);
					break;

				case "m_tabPage_Obs":
					ShowTbarBottonItems(m_tabPage_Obs.Name);
					break;

				default:
					break;
			}
		}

		/* ******************** Métodos e Funções Alternativos ******************** */
		// Tratar da ProgressBar para demoras
		private TI_PDA.SolmeRa.ProgressBar.SolmeRaProgressBar AddTIPBarPanel()
		{
			// Adds a full-form progress overlay on top of the other controls. Update paints it
			// right away, because the export that follows runs on this same thread.
			this.SuspendLayout();
			TI_PDA.SolmeRa.ProgressBar.SolmeRaProgressBar ppBar = new TI_PDA.SolmeRa.ProgressBar.SolmeRaProgressBar(this.Width, this.Height);
			this.Controls.Add(ppBar);
			ppBar.BringToFront();
			this.ResumeLayout(false);
			this.Update();
			
			return ppBar;
		}

		/// <summary>
		/// Disposing the overlay removes it from the form. Update repaints what was under it.
		/// </summary>
		private void RemoveTIPBarPanel(TI_PDA.SolmeRa.ProgressBar.SolmeRaProgressBar ppBar)
		{
			this.SuspendLayout();
			ppBar.Dispose();
			this.ResumeLayout(false);
			this.Update();
		}

		// Alterar Scenarios para abrir e fechar o teclado 
		private void ShowKeyboard()
		{
			// While the keyboard is shown, the tab toolbar height goes from 52 to 0. HideKeyboard
			// restores 52.
			if (!m_IsKeyBoardOn)
			{
				m_IsKeyBoardOn = true;
				this.SuspendLayout();
				m_tabPrincipal.ToolbarSize = new Size(240, 0);

				// Especie de refresh dos Controlos
				this.Controls.Remove(m_tabPrincipal);
				// Removing the three controls and adding them back in this order, with the
				// keyboard just before the bottom toolbar, rebuilds the docking layout around the
				// keyboard panel.
				this.Controls.Remove(m_tBarWinMenuTop);
				this.Controls.Remove(m_tBarWinMenuBottom);

				this.Controls.Add(m_tabPrincipal);
				this.Controls.Add(m_tBarWinMenuTop);
				this.Controls.Add(m_PnKeyboard);
				this.Controls.Add(m_tBarWinMenuBottom);
				this.ResumeLayout(false);

				//Draw the Keyboard icon as "pressed"
				TI_PDA.Util.PDAKeyboard.ShowKeyboardIcon(m_tBarWinMenuBottom, "m_tBarItem_KeyBoard");
			}
		}

		/// <summary>
		/// Undoes ShowKeyboard. The panel is removed but kept in m_PnKeyboard for reuse.
		/// </summary>
		private void HideKeyboard()
		{
			// Funcao para esconder o teclado!
			if (m_IsKeyBoardOn)
			{
				this.SuspendLayout();
				
				m_tabPrincipal.ToolbarSize = new Size(240, 52);
				this.Controls.Remove(m_PnKeyboard);
				this.ResumeLayout(false);
				
				m_IsKeyBoardOn = false;

				//Draw the Keyboard icon as "not pressed"
				TI_PDA.Util.PDAKeyboard.HideKeyboardIcon(m_tBarWinMenuBottom, "m_tBarItem_KeyBoard");
			}
		}

        /// <summary>
        /// Handles keys in the line-note box. Enter saves the note to the active line, and Escape
        /// either reverts it or reopens editing.
        /// </summary>
        private void m_tBox_Lanc_KeyUp(object sender, KeyEventArgs e)
        {
            int rowIndex = m_TIsg.ActiveRowIndex;
            // The old note is read before the key is checked, so the active row must have an "Obs"
            // cell even when the key is neither Enter nor Escape.
            string oldObsLanc = m_TIsg.Rows[rowIndex]["Obs"].ToString();
            if (e.KeyCode.Equals(Keys.Enter))
            {
                // The database is written only when the text differs from the grid cell. In every
                // case Enter sends focus back to the grid.
                if (m_tBox_Lanc.Text != oldObsLanc)
                {
                    try
                    {
						// The line is rebuilt from the hidden grid cells with the new note text. A
						// conversion error in any cell is shown by the catch below.
						FTBLRecEV item = new FTBLRecEV(
							Convert.ToInt32(m_TIsg.Rows[rowIndex]["AI_Rec"]),
                            Convert.ToInt32(m_TIsg.Rows[rowIndex]["AI_Doc"]),
                            Convert.ToInt32(m_TIsg.Rows[rowIndex]["AI_Art"]),
                            TI_PDA.Util.convert.ToDouble(m_TIsg.Rows[rowIndex]["Qtd"]),
                            Convert.ToInt32(m_TIsg.Rows[rowIndex]["QtdAlt"]),
                            m_tBox_Lanc.Text);

                        // The grid cell is updated only when Update_TBL_RecEV returns 0, so a
                        // failed write keeps the old note in "Obs" for the next comparison.
                        if (m_db.Update_TBL_RecEV(item) == 0)
                        {
                            m_TIsg.Rows[rowIndex]["Obs"] = m_tBox_Lanc.Text;
                        }
					}
                    catch (Exception exc)
                    {
                        ShowMsgBox.ShowErr(exc.Message);
                    }
                }
                m_TIsg.EditingTextBox.Focus();
            }else if (e.KeyCode.Equals(Keys.Escape))
            {
				// Escape asks for confirmation only when the box is editable. If the box is
				// read-only, or the user answers No, editing is reopened with the current text.
				if (!m_tBox_Lanc.ReadOnly && ShowMsgBox.ShowQuest("Cancelar a observação do lançamento") == DialogResult.Yes)
				{
					m_tBox_Lanc.Text = oldObsLanc;
					m_TIsg.EditingTextBox.Focus();
				}
				else
					m_tBox_Lanc_Prompt();
			}
        }

        /// <summary>
        /// Opens the note box for editing without replacing its text, because an empty argument
        /// skips the assignment.
        /// </summary>
        private void m_tBox_Lanc_Prompt()
        {
            m_tBox_Lanc_Prompt("");
        }
        /// <summary>
        /// Makes the note box editable with a border and puts the caret after the last character.
        /// LostFocus switches it back to read-only.
        /// </summary>
        private void m_tBox_Lanc_Prompt(string obsLanc)
        {
            m_tBox_Lanc.ReadOnly = false;
            m_tBox_Lanc.BorderStyle = BorderStyle.FixedSingle;
            // A non-empty note replaces the text in the box. An empty one keeps whatever
            // SelectionChanging last put there.
            if (!string.IsNullOrEmpty(obsLanc))
            {
                m_tBox_Lanc.Text = obsLanc;
            }
            m_tBox_Lanc.Focus();
            m_tBox_Lanc.SelectionStart = m_tBox_Lanc.Text.Length;
        }

        /// <summary>
        /// Leaving the note box always makes it read-only again, whether or not Enter saved the
        /// text.
        /// </summary>
        private void m_tBox_Lanc_LostFocus(object sender, EventArgs e)
        {
			m_tBox_Lanc.ReadOnly = true;
			m_tBox_Lanc.BorderStyle = BorderStyle.None;
		}

		// Menu Opções
		private void ShowContextMenu(string tabName)
        {
            switch (tabName)
            {
                case "m_tabPage_Lct":
                    SetContextMenu();
                    break;

                case "m_tabPage_Obs":
                default:
                     break;
            }
        }
        /// <summary>
        /// Shows the options menu above the bottom toolbar at offset (0,25). The menu is attached
        /// only for the Show call, then detached again.
        /// </summary>
        private void SetContextMenu()
        {
			int ctxMenuX = m_tBarWinMenuBottom.Location.X;
			int ctxMenuY = this.Height - (m_tBarWinMenuBottom.Height + m_GridContextMenu_Opcoes.MenuItems.Count * 25);

			m_tBarWinMenuBottom.ContextMenu = m_GridContextMenu_Opcoes;
			m_tBarWinMenuBottom.ContextMenu.Show(m_tBarWinMenuBottom, new Point(0,25));
			m_tBarWinMenuBottom.ContextMenu = null;
		}

		/// <summary>
		/// Asks, then deletes the whole document header. The form closes only when
		/// RemoveRowTblDocHdr returns 0.
		/// </summary>
		private void m_cmnu_Limpar_Click(object sender, System.EventArgs e)
		{
			if (ShowMsgBox.ShowQuest("Tem a certeza que pretende remover a recolha?") == DialogResult.Yes)
            {
                if (m_db.RemoveRowTblDocHdr(m_AiDoc) == 0)
                {
					ShowMsgBox.Show("Recolha removida.");
					this.Close();
				}
			}
		}

		/// <summary>
		/// Sends the document to the server through ExportRecolha and closes the form when the send
		/// returns 0.
		/// </summary>
		private void m_cmnu_Enviar_Click(object sender, System.EventArgs e)
		{
            if (ShowMsgBox.ShowQuest(Form_EditaDoc_Msgs.GetMsg(Form_EditaDoc_MsgsCode.SendRec, new string[0])) == DialogResult.Yes )
            {
				if (ExportRecolha(m_AiDoc) == 0)
					this.Close();
			}
		}

		/// <summary>
		/// Deletes the active saved line. Rows.Count - 2 is the last saved line, because the final
		/// row is the insertion row. For example, 3 saved lines give Count 4, so valid indexes are
		/// 0 to 2.
		/// </summary>
		private void m_cmnu_Apagar_Registo_Click(object sender, EventArgs e)
		{
			int lastRowIndex = m_TIsg.Rows.Count - 2;
			int rowIndex = m_TIsg.ActiveRowIndex;
			if( lastRowIndex < 0)
            {
				ShowMsgBox.ShowErr("Índice " + m_TIsg.ActiveRowIndex + " inválido");
                return;
            }

			// The insertion row (Count - 1) is never deleted, because it fails the upper bound.
			if (rowIndex >= 0 && rowIndex <= lastRowIndex)
			{
				if (ShowMsgBox.ShowQuest("Tem a certeza que pretende remover o lançamento?")== DialogResult.Yes)
				{
					if (m_db.RemoveRowTblRecEV(Convert.ToInt32(m_TIsg.Rows[rowIndex]["AI_Rec"])) == 0)
					{
						// The insertion cell is activated before RemoveAt. Once the active row is
						// gone it still points at the last row, now one index lower.
						m_TIsg.ActivateCell(lastRowIndex + 1, m_TIsg.Columns["CodArt"].Index);
						m_TIsg.Rows.RemoveAt(rowIndex);
						ClearLabels();
					}
				}
			}
		}

		/// <summary>
		/// Opens the note box filled with the active row's saved note.
		/// </summary>
		private void m_cmnu_InsObsLanc_Click(object sender, EventArgs e)
        {
			m_tBox_Lanc_Prompt(m_TIsg.Rows[m_TIsg.ActiveRowIndex]["Obs"].ToString());
        }

		/// <summary>
		/// Lets the user pick an article in the search dialog and places its code in the grid
		/// editor.
		/// </summary>
		private void m_cmnu_PesqArtigos_Click(object sender, System.EventArgs e)
		{
			using (Form_Artigos f_pesq_art = new Form_Artigos(false, "Nome"))
            {
				f_pesq_art.ShowDialog();
				m_TIsg.EditingTextBox.Text = f_pesq_art.CodArt;
            }
			if (!string.IsNullOrEmpty(m_TIsg.EditingTextBox.Text))
			{
				// A simulated Enter commits the chosen code through TextBoxEdit, just as typed
				// input would be. Nothing is sent when the dialog returns no code.
				SolmeRaKeyboard.SendKey("ENTER");
				m_TIsg.Refresh();
			}
		}

		/// <summary>
		/// Jumps back to the insertion row's code cell, unless the insertion row is already active.
		/// </summary>
		private void m_cmnu_ContRecolha_Click(object sender, System.EventArgs e)
		{
            if (m_TIsg.ActiveRowIndex != m_TIsg.Rows.Count - 1)
            {
				ActivateInsertionCell("CodArt");
			}
		}

		/// <summary>
		/// Reloads the article and its line for the active row, then opens the lot grid for them.
		/// </summary>
		private void m_cmnu_VerAgr_Click(object sender, System.EventArgs e)
        {
			int rowIndex = m_TIsg.ActiveRowIndex;
			FTBLArt_UnL artInfo = m_db.GetArtInfo(m_TIsg.Rows[rowIndex]["CodArt"].ToString());
			FTBLRecEV recInfo = m_db.GetRecInfo(artInfo.AI_Art, m_AiDoc);
			// The last argument is true here and false in ProcessArtWithAgr, which opens the same
			// dialog during entry.
			using (Form_GridLotes fLotes = new Form_GridLotes(artInfo, recInfo, m_db, m_TpDocChar, true))
			{
				fLotes.ShowDialog();
			}

		}
		/// <summary>
		/// Disables every context-dependent entry. The Popup handler runs this first, then enables
		/// only what fits the current row.
		/// </summary>
		private void InitGridContextMenu()
		{
			m_cmnu_Apagar_Registo.Enabled = false;
			m_cmnu_Enviar_Rec.Enabled = false;
			m_cmnu_Limpar_Rec.Enabled = false;
			m_cmnu_PesqArtigos.Enabled = false;
			m_cmnu_ObsLanc.Enabled = false;
			m_cmnu_VerAgr.Enabled = false;
		}

		/// <summary>
		/// Enables menu entries from grid state each time the menu opens.
		/// </summary>
		private void m_GridContextMenu_Opcoes_Popup(object sender, System.EventArgs e)
		{
			// lastRowIndex above 0 means at least one saved line exists in front of the insertion
			// row.
			int lastRowIndex = m_TIsg.Rows.Count-1;

			InitGridContextMenu();

			//Opções do Menu para remover registos da recolha
			if (lastRowIndex > 0)
			{
				// Send and clear need at least one saved line. They do not depend on which row is
				// active.
				m_cmnu_Enviar_Rec.Enabled= true;
				m_cmnu_Limpar_Rec.Enabled = true;

				// Delete, line note and detail apply only to a saved row, never to the insertion
				// row.
				if (m_TIsg.ActiveRowIndex != lastRowIndex  )
				{
					m_cmnu_Apagar_Registo.Enabled = true;
					m_cmnu_ObsLanc.Enabled = true;
					// Detail is offered only for rows whose m_Agr cell holds the string "true".
					if (m_TIsg.Rows[m_TIsg.ActiveRowIndex][m_Agr].ToString().Equals("true"))
					{
						m_cmnu_VerAgr.Enabled = true;
					}
				}
			}

			// Article search is offered only while the code cell of the insertion row is active.
			if((m_TIsg.ActiveRowIndex == lastRowIndex) && (m_TIsg.ActiveColumnIndex == m_TIsg.Columns["CodArt"].Index))
			{
				m_cmnu_PesqArtigos.Enabled = true;
			}
		}
		
		/* ******************** Métodos e Funções para a Grelha ******************** */

		// Inicializar Grelha
		private void InitializeGrid()
        {
			this.ClearLabels();
			// Headers and row keys are matched by position, so both arrays must keep the same
			// order and length.
			string[] cols = { "Código Artigo", "Quantidade", "Quantidade Atl.", "AI_Rec", "Obs", "Design" , "Preço", m_Agr };
			string[] mapNames = { "CodArt", "Qtd", "QtdAlt", "AI_Rec", "Obs", "Design" , "Preco", m_Agr };
			this.ConfigGrelha(cols, mapNames);

			// The query is built from m_AiDoc. LoadData reads each mapped column by name, plus
			// "Flags", from its result.
			this.FillGridArt(TI_PDA.BD.Queries.SELECT_Queries.GeTBL_ArtANDTBL_RecEV(m_AiDoc));
		}

		// Configurar grelha
		private void ConfigGrelha(string[] colnames, string[] rowmapping)
		{
			this.m_TIsg.ColumnHeaderHeight = 30;

			for (int i = 0; i < colnames.Length; i++)
            {
				double colwidth;
				// Relative widths: CodArt 0.7 and Qtd 0.3 add up to 1. Every other column gets 0.
				switch (rowmapping[i])
				{
					case "CodArt":
						colwidth = (double)0.7;
						break;
					case "Qtd":
						colwidth = (double)0.3;
						break;
					default:
						colwidth = 0;
						break;
				}
				m_TIsg.AddColumn(colnames[i],colwidth, EditMode.OnEnter ,CellEditType.TextBox);
			}

			// RowMapping must be set before SetColumnStyle and before LoadData, because both index
			// rows by these keys.
			m_TIsg.RowMapping = rowmapping;
            for (int i = 0; i < colnames.Length; i++)
            {
                switch (m_TIsg.RowMapping[i])
                {
                    case "CodArt":
						
						// The code column uses the CodArt_Lote style for its three cell states.
						// Every other column, not only Qtd, uses the Qtd style with format
						// {0:0.000}.
						m_TIsg.SetColumnStyle(m_TIsg.RowMapping[i], "Header", "CodArt_Lote", "CodArt_Lote", "CodArt_Lote");
                        break;
                    case "Qtd":
                        m_TIsg.SetColumnStyle(m_TIsg.RowMapping[i], "Header", "Qtd","Qtd","Qtd");
                        break;
                    default:
						m_TIsg.SetColumnStyle(m_TIsg.RowMapping[i], "Header", "Qtd", "Qtd", "Qtd");
						break;
                }
            }
        }

		//Preenche a Grelha
		private void FillGridArt(string qry)
        {
			// Rebuilds the grid from the query, then appends the empty insertion row that the rest
			// of the form treats as the last index.
			this.m_TIsg.Rows.Clear();
			this.LoadData(qry);
			m_TIsg.AddNewRow();

			ActivateInsertionCell("CodArt");
		}

		// Carregar Dados para a grelha
		private void LoadData(string qry)
        {
			Row item;
			// The second argument to ExecReaderQuery is passed as true. The reader is read to the
			// end but not closed in this method.
			SqlCeDataReader dr = m_db.ExecReaderQuery(qry, true);

			m_TIsg.BeginInit();
			while (dr.Read())
            {
				// Each row is filled by mapping key, not by column position, so the query's column
				// order does not matter.
				item = new Row(new Mapping(m_TIsg.RowMapping));
				for (int i = 0; i < m_TIsg.Columns.Count; i++)
				{
					// m_Agr has no column in the query, so it is skipped here and derived from
					// Flags below.
					if (!m_TIsg.RowMapping[i].Equals(m_Agr))
					{
						item[m_TIsg.RowMapping[i]] = dr[m_TIsg.RowMapping[i]]; //Deve atribuir pelo Nome e não por coluna
					}
				}

				int flag = Convert.ToInt32(dr["Flags"]);
				// Bits 0, 1 and 2 (lots, expiry date, serial number) mark the row "true", which
				// matches SetRowContent. Bit 3 alone leaves it "false". For example, Flags 8 gives
				// "false" and Flags 4 gives "true".
				if (TI_PDA.Util.MyUtil.GetBit(flag, 2) || TI_PDA.Util.MyUtil.GetBit(flag, 0)|| TI_PDA.Util.MyUtil.GetBit(flag, 1))
				{
					item[m_Agr] = "true";
				}
				else
				{
					item[m_Agr] = "false";
				}
				item.Height = m_TIsg.RowHeight;
				m_TIsg.Rows.Add(item);
			}
			m_TIsg.EndInit();
		}

		private void Clear()
        {
			m_TIsg.CancelLineEdit();
			m_TIsg.Rows.Clear();
			m_TIsg.AddNewRow();

			ActivateInsertionCell("CodArt");
		}

		// Inserir no Grid
		private void InsertIntotGrid(TextBoxEditEventArgs e)
        {
            // An edit in the code column starts a new entry. An edit in any other column is
            // treated as the quantity, and only for an article the code step recognised.
            if (e.Cell.Column.Name == "CodArt")
            {
				ProcessInfoToInsert(e);
            }else
            {
               // For an unknown code, or after ResetItemInfo, a non-code edit is dropped, because
               // e.Cancel stays false and nothing is saved.
               if (m_KnownArt)
				{
					InsertKnowArt(e);
				}
			}
		}

        private void ProcessInfoToInsert(TextBoxEditEventArgs e)
        {
			// Processar Codigo
			//Verifica se o codigo está preenchido
			if (string.IsNullOrEmpty(e.NewText))
			{
				// An empty code cancels the edit and returns to the insertion cell.
				e.Cancel = true;
				CancelLanc();
				return;
			}

			//Ir buscar informação acerca do codigo da grelha
			this.m_ItemArtUnL = this.m_db.GetArtInfo(e.NewText);

			//Se o item não for reconhecido e o codigo tiver mais que 18 caracteres
			if ((this.m_ItemArtUnL == null) && ((e.NewText.Length) > 18))
			{
				// The 18-character limit applies only to codes with no matching article. Known
				// codes can be as long as the editor's 29.
				ShowMsgBox.Show("Código inválido. Tamanho max. permitido: " + (short)18);
				e.Cancel = true;
				CancelLanc();
				return;
			}

			// The flag bits are read only for a known article. ResetItemInfo has already set them
			// false for the unknown case.
			m_KnownArt = !(this.m_ItemArtUnL == null);
			if (m_KnownArt)
			{
				m_CtrlLotes = TI_PDA.Util.MyUtil.GetBit(this.m_ItemArtUnL.Flags, 0);
				m_CtrlNrSerie = TI_PDA.Util.MyUtil.GetBit(this.m_ItemArtUnL.Flags, 2);
				m_CtrlQtdAlt = TI_PDA.Util.MyUtil.GetBit(this.m_ItemArtUnL.Flags, 3);
				m_CtrlDtVal = TI_PDA.Util.MyUtil.GetBit(this.m_ItemArtUnL.Flags, 1);
			}

			if (m_KnownArt)
			{			
				//Descrição e Preço
				SetLabels(m_ItemArtUnL, m_TpDocChar == 'V');

				//Há artigos para fazer o preenchimento da qtd destino
			    if (this.m_ItemArtUnL.CodUnL != null)
				{
					// The order of checks matters: an article with a CodUnL goes to Form_UnL even
					// when it also has the lot, serial or QtdAlt flags.
					ProcessArtWithUnL(e);
				}
				else
				{
                    //Artigo com Lotes, N. Serie, Data Validade recolher imediatamente os dados
					if (m_CtrlNrSerie || m_CtrlLotes || m_CtrlDtVal)  
					{
						// Processar os dados solicitando os respectivos LOTES
						ProcessArtWithAgr(e);
					}
					else
					{
                        // Artigo com CodigoUL (preencher Qtd Alt)
                        if (m_CtrlQtdAlt)
						{
							// Processar os dados solicitando os respectivos CodigoUL
							ProcessArtWithQtdAlt(e);
						}
						else
						{
                            //Todos os outros registos
                            FTBLRecEV itemRec = m_db.GetRecInfo(m_ItemArtUnL.AI_Art, m_AiDoc);

							// A plain article already on this document asks whether to add to it.
							// Answering Yes leaves the edit uncancelled, so the flow continues to
							// the quantity step in InsertKnowArt, which adds to the stored
							// quantity.
							if (itemRec != null)
							{
								if (ShowMsgBox.ShowQuest(string.Format("Lançamento [{0}] existente, deseja actualizar?", e.NewText)) == DialogResult.No)
								{
									// No cancels the edit and rewrites the existing line, but does
									// not open a quantity step.
									e.Cancel = true;
									UpdateLanc(m_ItemArtUnL, itemRec);
									this.ResetItemInfo();
								}
							}
						}
					}
				}
			}else
            {
				ProcessUnknownArt(e);
			}
		}

        private void InsertKnowArt(TextBoxEditEventArgs e)
        {
			// Handles the quantity typed after a known code. The grid edit is always cancelled
			// here, because rows are written only through SetRowContent and UpdateLanc.
			if (m_ItemArtUnL != null)
			{
				FTBLRecEV itemRec = m_db.GetRecInfo(m_ItemArtUnL.AI_Art, m_AiDoc);
				try
				{
					e.Cancel = true;
					double newQtd = TI_PDA.Util.convert.ToDouble(e.NewText);

					// A new line must have a quantity greater than 0 and at most 999999.999, the
					// largest value that fits the 10-character, 3-decimal mask.
					if (itemRec == null)
					{
                        //Verificar se a Qtd é maior que zero e se é especificada com até 3 casas decimais
                        if (newQtd <= 0 || newQtd > 999999.999)
                        {
							CorrigirQtd();
                            return;
                        }

						// AI_Rec starts at -1 and is replaced by the key from
						// InsertIntoTblRecolhaEV. Any value of 0 or less counts as a failed
						// insert.
						itemRec = new FTBLRecEV(-1, m_AiDoc, m_ItemArtUnL.AI_Art, newQtd, 0, "");//"-1" pk ainda não está salvo na bd
						if ((itemRec.AI_Rec = m_db.InsertIntoTblRecolhaEV(itemRec)) > 0)
						{
							this.InsertNewRowContent(m_ItemArtUnL, itemRec);
						}
                        else
                        {
                            m_TIsg.CancelLineEdit();
						}
						// The insertion cell is reactivated whether the insert succeeded or not.
						ActivateInsertionCell("CodArt"); //activa cell para proximo registor
					}
					else
					{
						// For an existing line the typed value is added to the stored quantity.
						// For example, stored 5 and typed -2 give 3, and after confirmation 3 is
						// saved. Typed -6 would give -1, which CorrigirQtd rejects.
						double newqtdedit = (newQtd + itemRec.Qtd);
						string str = string.Format("Qtd anterior: {0}\nQtd actual: {1}\n", itemRec.Qtd, (newQtd + itemRec.Qtd));

						// The confirmation comes before the range check. Both No here and the
						// early returns skip ResetItemInfo, so the article stays selected.
						if (ShowMsgBox.ShowQuest(str + "\nConfirma lançamento?") == DialogResult.No)
						{
							return;
						}

                        //Verificar se a Qtd é maior que zero e se é especificada com até 3 casas decimais
                        if (newqtdedit <= 0 || newqtdedit > 999999.999)
						{
							CorrigirQtd();
							return;
						}

						itemRec.Qtd = itemRec.Qtd+newQtd;
						// Here only -1 counts as a failed update, which is a different test from
						// the insert's greater-than-0 check.
						if (m_db.Update_TBL_RecEV(itemRec) != -1)
						{
							this.UpdateLanc(m_ItemArtUnL, itemRec);
						}
					}
				}
				catch (Exception exc)
				{
					ShowMsgBox.ShowErr(exc.Message);
				}
				this.ResetItemInfo();
			}
		}

        /// <summary>
        /// Returns 0 when the user chooses to retype. The article state is then kept, so the next
        /// quantity edit goes back to InsertKnowArt. Otherwise the line is cancelled, the state is
        /// reset, and -1 is returned.
        /// </summary>
        private int CorrigirQtd()
        {
			string str = "Qtd inválida!\nInserir novo valor? Senão, o lançamento será anulado.";
			if (ShowMsgBox.ShowQuest(str) == DialogResult.Yes)
			{
				return 0;
			}
			else
				CancelLanc();
			
			ResetItemInfo();
			return -1; // qtd menor que zero
		}

        /// <summary>
        /// Creates an article with a new irregular id for the unknown code, plus an empty line, and
        /// lets Form_QtdObsIrrArt fill both.
        /// </summary>
        private void ProcessUnknownArt(TextBoxEditEventArgs e)
        {
			FTBLArt item = new FTBLArt(m_db.GetNewIrregularIdArt(), e.NewText, "", 0, 0, 0);
			FTBLRecEV itemRec = item == null ? null : new FTBLRecEV(-1, m_AiDoc, item.AI_Art, 0, 0, "");

			// The grid edit is cancelled before the question, so answering No only returns to the
			// insertion cell.
			e.Cancel = true;
			if (ShowMsgBox.ShowQuest(string.Format("Artigo [{0}] desconhecido!\nInserir descrição do artigo e a quantidade.",e.NewText)) == DialogResult.Yes)
            {
				if (item != null)
				{
					using (Form_QtdObsIrrArt fqtdObsLnI = new Form_QtdObsIrrArt(item, itemRec, m_db))
					{
						fqtdObsLnI.ShowDialog();
						// The dialog is expected to set itemRec.AI_Rec. Any value other than -1
						// after it closes is taken as saved and shown through UpdateLanc.
						if (itemRec.AI_Rec != -1)
							this.UpdateLanc(new FTBLArt_UnL(item.AI_Art, item.CodArt, item.Design, item.Flags, item.Preco, item.QtdAlt, "-1", 0), itemRec);
						else
							CancelLanc();
					}
				}
			}
			// CancelLanc and ResetItemInfo run on every path, so the grid always ends on the
			// insertion code cell with no article selected.
			CancelLanc();
			ResetItemInfo();
		}

        /// <summary>
        /// Reuses the existing line for this article on this document, or starts one with AI_Rec
        /// -1, and lets Form_QtdAlt fill it.
        /// </summary>
        private void ProcessArtWithQtdAlt(TextBoxEditEventArgs e)
        {
			FTBLRecEV itemRec = m_db.GetRecInfo(m_ItemArtUnL.AI_Art, m_AiDoc);
			if (itemRec == null)
			{
				itemRec = new FTBLRecEV(-1, m_AiDoc, m_ItemArtUnL.AI_Art, 0, 0, "");
			}

			e.Cancel = true;
			using (Form_QtdAlt fQtdUL = new Form_QtdAlt(m_ItemArtUnL, itemRec, m_db))
			{
				fQtdUL.ShowDialog();
				// Whether the dialog saved the line is judged only by AI_Rec no longer being -1.
				if (itemRec.AI_Rec != -1)
					this.UpdateLanc(m_ItemArtUnL, itemRec);
				else
					CancelLanc();
			}
			if (itemRec != null)
				itemRec = null;
			ResetItemInfo();
		}
        /// <summary>
        /// Lot, serial and expiry articles need a stored line before the lot dialog opens, so a new
        /// line is inserted first to get its AI_Rec.
        /// </summary>
        private void ProcessArtWithAgr(TextBoxEditEventArgs e)
        {
			// registo porteriormete alterado
			FTBLRecEV itemRec = m_db.GetRecInfo(m_ItemArtUnL.AI_Art, m_AiDoc);
			if (itemRec == null)
            {
				itemRec = new FTBLRecEV(-1, m_AiDoc, m_ItemArtUnL.AI_Art, 0, 0, "");
				// A negative key from the insert ends the entry with nothing shown and nothing
				// opened.
				itemRec.AI_Rec = m_db.InsertIntoTblRecolhaEV(itemRec);

                if (itemRec.AI_Rec < 0)
                {
					e.Cancel = true;
					this.CancelLanc();
					this.ResetItemInfo();
					return;
				}
			}			

			// The key is kept here because the dialog may set ItemRec.AI_Rec to -1 when cancelled,
			// and the stored row would otherwise be left without a known key to delete it.
			int aiRectemp = itemRec.AI_Rec;
			using (Form_GridLotes fLotes = new Form_GridLotes(this.m_ItemArtUnL, itemRec, m_db, m_TpDocChar, false))
			{
				fLotes.ShowDialog();
				e.Cancel = true;
				// When AI_Rec is not -1 the dialog's line is written and shown. Otherwise the grid
				// row with this code is removed, if found, and the line is deleted by aiRectemp.
				if (fLotes.ItemRec.AI_Rec != -1)
                {
					m_db.Update_TBL_RecEV(fLotes.ItemRec);
					this.UpdateLanc(fLotes.ItemArtUnL, fLotes.ItemRec);
				}
				else
				{
					//Remover o item da grelha e apagar da BD. Pk o mesmo artigo pode ser lançado várias vezes
					m_TIsg.CancelLineEdit();
					// The index is searched after CancelLineEdit and before the insertion cell is
					// reactivated. A result of -1 means no row holds this code.
					int indexToRemove = m_TIsg.FindDataInActiveColumn(fLotes.ItemArtUnL.CodArt, m_TIsg.Columns["CodArt"].Index);
					ActivateInsertionCell("CodArt");
					if (indexToRemove != -1)
						m_TIsg.Rows.RemoveAt(indexToRemove);
					m_TIsg.Refresh();
					//apagar da BD
					if (fLotes.ItemRec.AI_Rec == -1)
					{
						m_db.RemoveRowTblRecEV(aiRectemp);
					}
					
				}
			}
			ResetItemInfo();
		}
        /// <summary>
        /// Articles with a CodUnL go through Form_UnL on the existing or a new line. The result is
        /// judged by AI_Rec, as in the other dialog paths.
        /// </summary>
        private void ProcessArtWithUnL(TextBoxEditEventArgs e)
        {
			FTBLRecEV itemRec = m_db.GetRecInfo(m_ItemArtUnL.AI_Art, m_AiDoc);
			if (itemRec == null)
			{
				itemRec = new FTBLRecEV(-1, m_AiDoc, m_ItemArtUnL.AI_Art, 0, 0, "");
			}

			using (Form_UnL fCodigoUL = new Form_UnL(m_ItemArtUnL,itemRec, m_db))
			{
				fCodigoUL.ShowDialog();
				e.Cancel = true;
				if (itemRec.AI_Rec != -1)
					this.UpdateLanc(m_ItemArtUnL, itemRec);
				else
					CancelLanc();
			}
			if (itemRec != null)
				itemRec = null;
			ResetItemInfo();
		}

		//insere um registo na BD das Recolhas e insere linha na Grelha
        private void InsertNewRowContent(FTBLArt_UnL item, FTBLRecEV itemRec)
		{
			// SetRowContent already refreshes nothing itself. This Refresh makes the new row
			// appear.
			SetRowContent(item, itemRec);
			m_TIsg.Refresh();
		}

        /// <summary>
        /// The insertion row is always Rows.Count - 1, the empty row added after every load or
        /// saved line.
        /// </summary>
        private void ActivateInsertionCell(string colName)
        {
			m_TIsg.ActivateCell(m_TIsg.Rows.Count-1, m_TIsg.Columns[colName].Index);
		}

		// Actualiza a linha do registo
		private void UpdateLanc(FTBLArt_UnL item, FTBLRecEV itemRec)
        {
			// The existing row for this code is found before SetRowContent, because afterwards the
			// new row would also match. Removing the old row last keeps a single row per code.
			int indexToRemove = m_TIsg.FindDataInActiveColumn(item.CodArt, m_TIsg.Columns["CodArt"].Index);
			SetRowContent(item, itemRec);

            // With nothing found (-1), UpdateLanc simply adds the row, like InsertNewRowContent.
            if (indexToRemove != -1)
            {
				m_TIsg.Rows.RemoveAt(indexToRemove);
			}
			m_TIsg.Refresh();
        }

        /// <summary>
        /// Clears the article chosen in the code step, so a later quantity edit is ignored until a
        /// new code is entered.
        /// </summary>
        private void ResetItemInfo()
        {
            m_ItemArtUnL = null;
			m_KnownArt = m_CtrlLotes = m_CtrlQtdAlt = m_CtrlNrSerie = m_CtrlDtVal = false;
		}

		// Adiciona linha do Registo
		private void SetRowContent(FTBLArt_UnL item, FTBLRecEV itemRec)
		{//preço artigo pois é mostrado no display
			// The pending editor text is cancelled first so it cannot overwrite the values written
			// into the active row.
			m_TIsg.CancelLineEdit();

			m_TIsg.Rows[m_TIsg.ActiveRowIndex]["CodArt"] = item.CodArt;
			m_TIsg.Rows[m_TIsg.ActiveRowIndex]["Qtd"] = itemRec.Qtd;
			m_TIsg.Rows[m_TIsg.ActiveRowIndex]["QtdAlt"] = itemRec.QtdAlt;
			m_TIsg.Rows[m_TIsg.ActiveRowIndex]["AI_Rec"] = itemRec.AI_Rec;
			m_TIsg.Rows[m_TIsg.ActiveRowIndex]["Obs"] = itemRec.Obs;
			m_TIsg.Rows[m_TIsg.ActiveRowIndex]["Design"] = item.Design;
			m_TIsg.Rows[m_TIsg.ActiveRowIndex]["Preco"] = item.Preco;
			// The m_Agr value uses the same three flags as LoadData's bits 0, 1 and 2, so rows
			// added now and rows reloaded later show detail in the same cases.
			m_TIsg.Rows[m_TIsg.ActiveRowIndex][m_Agr] = (m_CtrlLotes || m_CtrlNrSerie ||m_CtrlDtVal)? "true" : "false";
			// The active row becomes a saved line, and a fresh empty row is appended to keep the
			// insertion-row rule.
			m_TIsg.AddNewRow();
			ActivateInsertionCell("CodArt");
		}

		// Cancela e Reactiva o registo na Grelha
		private void CancelLanc()
		{
			// Cancelar linha e reactivar o registo
			m_TIsg.CancelLineEdit();
			// Abandons the current edit and returns to the insertion code cell without touching
			// the database.
			ActivateInsertionCell("CodArt");
			m_TIsg.Refresh();
		}

		//Exporta recolha para o Server
		private int ExportRecolha(int aiDoc)
        {
			// The progress overlay covers the form while the send runs on the UI thread.
			TI_PDA.SolmeRa.ProgressBar.SolmeRaProgressBar tiPpBar = AddTIPBarPanel();
			tiPpBar.SetVals(40, "A conectar ao servidor...");
			Conn.ServerConnection sConn = new Conn.ServerConnection(this.m_db);
			tiPpBar.SetVals(100, null);
			// ServerConnection reports progress through this delegate while SendDocRecolha runs.
			sConn.HndPbar = new Action<int, string>(tiPpBar.SetVals);
			// The caller treats a return value of 0 as a successful send. The overlay is removed
			// whatever the result.
			int ret = sConn.SendDocRecolha(aiDoc);
			RemoveTIPBarPanel(tiPpBar);

			return ret;
		}

        /* ********* Funcoes para Definir as Descrições ********* */

        private void ClearLabels()
        {
			// Clears the description, price and line-note text shown above the grid.
			m_lbl_design.Text = "";
			m_lbl_valor.Text = "";
			m_tBox_Lanc.Text = "";
		}

		/// <summary>
		/// Shows an article's description. The price is written only when showPrice is true, which
		/// callers pass as m_TpDocChar == 'V'.
		/// </summary>
		public void SetLabels(FTBLArt_UnL item, bool showPrice)
        {
			SetLabels(item.Design, item.Preco, showPrice);
        }

		public void SetLabels(string design, double price, bool showPrice)
        {
			this.m_lbl_design.Text = (string.IsNullOrEmpty(design) ? "" : design);
			// When showPrice is false the price label is left as it was. It is not cleared.
			if(showPrice)
				this.m_lbl_valor.Text = string.Format("{0:0.00}€", price);
		}
        private void ResizeGrid()
        {
			m_TIsg.Size = new Size(m_TIsg.Parent.Parent.Width - 2, m_TIsg.Height); //-2 para a borda
		}

        private void m_TIsg_TextBoxEdit(object sender, TextBoxEditEventArgs e)
        {
            // Only Insertion and Update events reach entry processing. Delete, Nothing and any
            // other event type cancel the edit.
            switch (m_TIsg.CellEvent)
            {
				case TI_PDA.TI_Grid.TxtBoxEvtType.Delete:
					e.Cancel = true;
					break;
				case TI_PDA.TI_Grid.TxtBoxEvtType.Nothing:
					e.Cancel = true;
					break;
				case TI_PDA.TI_Grid.TxtBoxEvtType.Insertion:
					this.InsertIntotGrid(e);
					break;
				case TI_PDA.TI_Grid.TxtBoxEvtType.Update:
					this.InsertIntotGrid(e);
					break;
				default:
					e.Cancel = true;
					break;
			}
        }

        private void m_TIsg_EditingTextBox_GotFocus(object sender, EventArgs e)
        {
			// The editor is read-only by default. It becomes writable only in the insertion row,
			// for the code cell, or for another cell once a code has been entered.
			m_TIsg.EditingTextBox.ReadOnly = true;
            if (m_TIsg.ActiveRowIndex == m_TIsg.Rows.Count - 1)
            {
				if (m_TIsg.Columns[m_TIsg.ActiveColumnIndex].Name.Equals("CodArt"))
				{
					m_TIsg.EditingTextBox.ReadOnly = false;
				}else
                {
                    if (!string.IsNullOrEmpty(m_TIsg.Rows[m_TIsg.ActiveRowIndex]["CodArt"].ToString()))
                    {
						m_TIsg.EditingTextBox.ReadOnly = false;
					}
				}
            }
		}

        private void m_TIsg_EditingTextBox_LostFocus(object sender, EventArgs e)
        {
            // Hides the grid tooltip when the editor loses focus, if it is visible.
            if (m_ToolTip.Visible)
            {
				m_ToolTip.Visible = false;
				m_ToolTip.Hide();
			}
        }

        private void m_TIsg_SelectionChanging(object sender, SelectionChangingEventArgs e)
        {
			// A move to row -1 is refused, so one row always stays active.
			if (e.NewActiveRowIndex == -1)
			{
				e.Cancel = true;
				return;
			}

			if (e.NewActiveRowIndex != e.OldActiveRowIndex)
			{
				// Saved rows fill the labels and note box from their hidden cells. Moving to the
				// insertion row clears them.
				if (e.NewActiveRowIndex < m_TIsg.Rows.Count - 1)
				{
					try
					{
						this.SetLabels(m_TIsg.Rows[e.NewActiveRowIndex]["Design"].ToString(), TI_PDA.Util.convert.ToDouble(m_TIsg.Rows[e.NewActiveRowIndex]["Preco"]), m_TpDocChar == 'V');
						m_tBox_Lanc.Text = m_TIsg.Rows[e.NewActiveRowIndex]["Obs"].ToString();
					}
					catch (Exception exc)
					{
						ShowMsgBox.ShowErr(exc.Message);
					}
				}else
                {
					ClearLabels();
                }
			}

			// The column checks below need the keyboard panel, which the constructor creates.
			if (m_PnKeyboard == null)
				return;

			if (e.OldActiveColumnIndex == e.NewActiveColumnIndex)
				return;

			// Entering the Qtd column of a row with no code is refused and sends focus back to the
			// code cell. With a code present, the keyboard switches to numeric.
			if (e.NewActiveColumnIndex == m_TIsg.Columns["Qtd"].Index)
			{
				if (string.IsNullOrEmpty(m_TIsg.Rows[e.NewActiveRowIndex]["CodArt"].ToString()))
				{
					e.Cancel = true;
					CancelLanc();
					return;
				}
				m_PnKeyboard.ChangeToNumeric();
			}

		}

        private void m_TIsg_EditingTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The Qtd editor allows 10 characters with at most 3 decimals, matching the 999999.999
            // ceiling in InsertKnowArt.
            if (m_TIsg.ActiveColumnIndex == m_TIsg.Columns["Qtd"].Index)
            {
				m_TIsg.EditingTextBox.MaxLength = 10;   ///MAX VALUE CHARS
				TI_MaskedTxtBoxExt.MaskDecimal(m_TIsg.EditingTextBox, e,3);
				return;
			}
            if (m_TIsg.ActiveColumnIndex == m_TIsg.Columns["CodArt"].Index)
            {
				m_TIsg.EditingTextBox.MaxLength = 29;
			}
		}
	}
}
