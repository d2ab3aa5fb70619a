/*
 * Main menu screen for a Windows Mobile device: tab pages of image buttons, each opening a modal
 * form by name. Most of those forms open only when a database check returns 0. Loading checks the
 * database and updates its table version, selects the first tab and records the screen orientation
 * at start. The first activation destroys the splash window whose handle the constructor received.
 * Closing puts back the orientation recorded at start, and orientation changes are passed to
 * subscribers of a static event.
 */
using System;
using System.IO;
using Resco.Controls.CommonControls;
using TI_PDA.MsgBox;
using TI_PDA.Util;
using Resco.Controls.OutlookControls;
using Microsoft.WindowsCE.Forms;
using System.Drawing;
using Microsoft.WindowsMobile.Status;
using TI_PDA.BD;
using TaltaNor.Forms;
using System.IO.Ports;


namespace TaltaNor.Forms
{
    public partial class Form_Inicial : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private TabControl m_tabPrincipal;
        private TabPage m_tabPage_Documentos;
        private TabPage m_tabPage_Artigos;
        private TabPage m_tabPage_Utilitarios;
        private ImageButton m_iBtn_BD;
        private ImageButton m_iBtn_Aparelho;
        private ImageButton m_iBtn_Sync;
        private ImageButton m_iBtn_Config;
        private ImageButton m_iBtn_DocRecolha;
        private ImageButton m_iBtn_Artigos;
        private ToolbarControl m_tBarWinMenuTop;
        private ToolbarItem toolbarItem1;
        private ToolbarItem toolbarItem2;
        private TabPage m_tabPage_Terceiros;
        private ImageButton m_btn_terc;
        /// <summary>
        /// Splash window handle from the constructor; Form_Inicial_Activated sets it to IntPtr.Zero
        /// after sending WM_DESTROY, so the splash is destroyed at most once.
        /// </summary>
        System.IntPtr splashHandle;

        /// <summary>
        /// Read once per process by the static initializer; only the major number is kept.
        /// </summary>
        private static int m_OSVersion = System.Environment.OSVersion.Version.Major;

        public static int OSVersion
        {
            get { return m_OSVersion; }
        }

        /// <summary>
        /// True when the major version is 5 or more; Form_Resize treats resize events as rotations
        /// only when this is false.
        /// </summary>
        public static bool IsWindowsMobile_5_OrLater
        {
            get
            {
                if (m_OSVersion >= 5)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// 0x0002 is the standard Windows WM_DESTROY message number, sent to the splash window.
        /// </summary>
        enum WinMsg
        {
            WM_DESTROY = 0x0002
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// The close toolbar item is named "m_tbItem_Close", and m_tBarWinMenuTop_ItemEntered finds
        /// it by that name, so renaming it stops the exit prompt. Tab pages are added in the order
        /// Documentos, Artigos, Terceiros, Utilitarios, and HideItems later removes Terceiros.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Inicial));
            this.toolbarItem1 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem2 = new Resco.Controls.CommonControls.ToolbarItem();
            this.m_tBarWinMenuTop = new Resco.Controls.CommonControls.ToolbarControl();
            this.m_tabPrincipal = new Resco.Controls.CommonControls.TabControl();
            this.m_tabPage_Documentos = new Resco.Controls.CommonControls.TabPage();
            this.m_iBtn_DocRecolha = new Resco.Controls.OutlookControls.ImageButton();
            this.m_tabPage_Artigos = new Resco.Controls.CommonControls.TabPage();
            this.m_iBtn_Artigos = new Resco.Controls.OutlookControls.ImageButton();
            this.m_tabPage_Terceiros = new Resco.Controls.CommonControls.TabPage();
            this.m_btn_terc = new Resco.Controls.OutlookControls.ImageButton();
            this.m_tabPage_Utilitarios = new Resco.Controls.CommonControls.TabPage();
            this.m_iBtn_BD = new Resco.Controls.OutlookControls.ImageButton();
            this.m_iBtn_Aparelho = new Resco.Controls.OutlookControls.ImageButton();
            this.m_iBtn_Sync = new Resco.Controls.OutlookControls.ImageButton();
            this.m_iBtn_Config = new Resco.Controls.OutlookControls.ImageButton();
            this.m_tabPrincipal.SuspendLayout();
            this.m_tabPage_Documentos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_iBtn_DocRecolha)).BeginInit();
            this.m_tabPage_Artigos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_iBtn_Artigos)).BeginInit();
            this.m_tabPage_Terceiros.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_btn_terc)).BeginInit();
            this.m_tabPage_Utilitarios.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_iBtn_BD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_iBtn_Aparelho)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_iBtn_Sync)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_iBtn_Config)).BeginInit();
            this.SuspendLayout();
            // toolbarItem1
            // 
            this.toolbarItem1.BackColor = System.Drawing.Color.Black;
            this.toolbarItem1.CustomSize = new System.Drawing.Size(210, 20);
            this.toolbarItem1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.toolbarItem1.ForeColor = System.Drawing.Color.White;
            this.toolbarItem1.ImageAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
            this.toolbarItem1.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.toolbarItem1.Name = "m_tbItem_Title";
            this.toolbarItem1.Text = "Recolha - BelsaVia";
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
            this.m_tBarWinMenuTop.TabIndex = 17;
            this.m_tBarWinMenuTop.ItemEntered += new System.EventHandler(this.m_tBarWinMenuTop_ItemEntered);
            // 
            // m_tabPrincipal
            // 
            this.m_tabPrincipal.BackColor = System.Drawing.Color.Black;
            this.m_tabPrincipal.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("m_tabPrincipal.BackgroundImage")));
            this.m_tabPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tabPrincipal.DockType = Resco.Controls.CommonControls.TabsDockType.Bottom;
            this.m_tabPrincipal.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_tabPrincipal.ItemsAlignment = Resco.Controls.CommonControls.Alignment.TopLeft;
            this.m_tabPrincipal.Location = new System.Drawing.Point(0, 29);
            this.m_tabPrincipal.Name = "m_tabPrincipal";
            this.m_tabPrincipal.SelectedIndex = 0;
            this.m_tabPrincipal.Size = new System.Drawing.Size(240, 291);
            this.m_tabPrincipal.TabIndex = 0;
            this.m_tabPrincipal.TabPages.Add(this.m_tabPage_Documentos);
            this.m_tabPrincipal.TabPages.Add(this.m_tabPage_Artigos);
            this.m_tabPrincipal.TabPages.Add(this.m_tabPage_Terceiros);
            this.m_tabPrincipal.TabPages.Add(this.m_tabPage_Utilitarios);
            this.m_tabPrincipal.ToolbarSize = new System.Drawing.Size(240, 35);
            // 
            // m_tabPage_Documentos
            // 
            this.m_tabPage_Documentos.BackColor = System.Drawing.Color.LightGray;
            this.m_tabPage_Documentos.Controls.Add(this.m_iBtn_DocRecolha);
            this.m_tabPage_Documentos.Location = new System.Drawing.Point(0, 0);
            this.m_tabPage_Documentos.Name = "m_tabPage_Documentos";
            this.m_tabPage_Documentos.Size = new System.Drawing.Size(240, 256);
            this.m_tabPage_Documentos.TabItem.BackColor = System.Drawing.Color.Black;
            this.m_tabPage_Documentos.TabItem.CustomSize = new System.Drawing.Size(0, 0);
            this.m_tabPage_Documentos.TabItem.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_tabPage_Documentos.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault")));
            this.m_tabPage_Documentos.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed")));
            this.m_tabPage_Documentos.TabItem.Name = "Documentos";
            this.m_tabPage_Documentos.TabItem.Text = "Documentos";
            // 
            // m_iBtn_DocRecolha
            // 
            this.m_iBtn_DocRecolha.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.m_iBtn_DocRecolha.BackColor = System.Drawing.Color.Transparent;
            this.m_iBtn_DocRecolha.ButtonStyle = Resco.Controls.OutlookControls.ImageButton.ButtonType.Normal;
            this.m_iBtn_DocRecolha.Checked = false;
            this.m_iBtn_DocRecolha.FocusedColor = System.Drawing.Color.Transparent;
            this.m_iBtn_DocRecolha.GradientColors = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.Black, Resco.Controls.OutlookControls.FillDirection.ForwardDiagonal);
            this.m_iBtn_DocRecolha.GradientColorsPressed = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.Black, System.Drawing.Color.LightGray, Resco.Controls.OutlookControls.FillDirection.ForwardDiagonal);
            this.m_iBtn_DocRecolha.ImageAlignment = Resco.Controls.OutlookControls.Alignment.MiddleLeft;
            this.m_iBtn_DocRecolha.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_iBtn_DocRecolha.ImageDefault")));
            this.m_iBtn_DocRecolha.Location = new System.Drawing.Point(3, 6);
            this.m_iBtn_DocRecolha.MaxStretchImageSize = new System.Drawing.Size(-1, -1);
            this.m_iBtn_DocRecolha.Name = "m_iBtn_DocRecolha";
            this.m_iBtn_DocRecolha.PressedBackColor = System.Drawing.Color.SandyBrown;
            this.m_iBtn_DocRecolha.Size = new System.Drawing.Size(115, 70);
            this.m_iBtn_DocRecolha.TabIndex = 1;
            this.m_iBtn_DocRecolha.TextAlignment = Resco.Controls.OutlookControls.Alignment.TopRight;
            this.m_iBtn_DocRecolha.TextDefault = "Logística";
            this.m_iBtn_DocRecolha.TextLocation = new System.Drawing.Point(-1, -1);
            this.m_iBtn_DocRecolha.VistaButtonInflate = new System.Drawing.Size(-4, -4);
            this.m_iBtn_DocRecolha.Click += new System.EventHandler(this.m_iBtn_DocRecolha_Click);
            // 
            // m_tabPage_Artigos
            // 
            this.m_tabPage_Artigos.BackColor = System.Drawing.Color.LightGray;
            this.m_tabPage_Artigos.Controls.Add(this.m_iBtn_Artigos);
            this.m_tabPage_Artigos.Location = new System.Drawing.Point(0, 0);
            this.m_tabPage_Artigos.Name = "m_tabPage_Artigos";
            this.m_tabPage_Artigos.Size = new System.Drawing.Size(240, 256);
            this.m_tabPage_Artigos.TabItem.BackColor = System.Drawing.Color.Black;
            this.m_tabPage_Artigos.TabItem.CustomSize = new System.Drawing.Size(0, 0);
            this.m_tabPage_Artigos.TabItem.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_tabPage_Artigos.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault1")));
            this.m_tabPage_Artigos.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed1")));
            this.m_tabPage_Artigos.TabItem.Name = "Artigos";
            this.m_tabPage_Artigos.TabItem.Text = "Artigos";
            // 
            // m_iBtn_Artigos
            // 
            this.m_iBtn_Artigos.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.m_iBtn_Artigos.BackColor = System.Drawing.Color.Transparent;
            this.m_iBtn_Artigos.ButtonStyle = Resco.Controls.OutlookControls.ImageButton.ButtonType.Normal;
            this.m_iBtn_Artigos.Checked = false;
            this.m_iBtn_Artigos.FocusedColor = System.Drawing.Color.Transparent;
            this.m_iBtn_Artigos.GradientColors = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.Black, Resco.Controls.OutlookControls.FillDirection.ForwardDiagonal);
            this.m_iBtn_Artigos.GradientColorsPressed = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.Black, System.Drawing.Color.LightGray, Resco.Controls.OutlookControls.FillDirection.ForwardDiagonal);
            this.m_iBtn_Artigos.ImageAlignment = Resco.Controls.OutlookControls.Alignment.MiddleLeft;
            this.m_iBtn_Artigos.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_iBtn_Artigos.ImageDefault")));
            this.m_iBtn_Artigos.Location = new System.Drawing.Point(3, 6);
            this.m_iBtn_Artigos.MaxStretchImageSize = new System.Drawing.Size(-1, -1);
            this.m_iBtn_Artigos.Name = "m_iBtn_Artigos";
            this.m_iBtn_Artigos.PressedBackColor = System.Drawing.Color.SandyBrown;
            this.m_iBtn_Artigos.Size = new System.Drawing.Size(104, 70);
            this.m_iBtn_Artigos.TabIndex = 1;
            this.m_iBtn_Artigos.TextAlignment = Resco.Controls.OutlookControls.Alignment.TopRight;
            this.m_iBtn_Artigos.TextDefault = "Artigos";
            this.m_iBtn_Artigos.TextLocation = new System.Drawing.Point(-1, -1);
            this.m_iBtn_Artigos.VistaButtonInflate = new System.Drawing.Size(-4, -4);
            this.m_iBtn_Artigos.Click += new System.EventHandler(this.m_iBtn_Artigos_Click);
            // 
            // m_tabPage_Terceiros
            // 
            this.m_tabPage_Terceiros.BackColor = System.Drawing.Color.LightGray;
            this.m_tabPage_Terceiros.Controls.Add(this.m_btn_terc);
            this.m_tabPage_Terceiros.Location = new System.Drawing.Point(0, 0);
            this.m_tabPage_Terceiros.Name = "m_tabPage_Terceiros";
            this.m_tabPage_Terceiros.Size = new System.Drawing.Size(240, 256);
            this.m_tabPage_Terceiros.TabItem.BackColor = System.Drawing.Color.Black;
            this.m_tabPage_Terceiros.TabItem.CustomSize = new System.Drawing.Size(0, 0);
            this.m_tabPage_Terceiros.TabItem.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_tabPage_Terceiros.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault2")));
            this.m_tabPage_Terceiros.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed2")));
            this.m_tabPage_Terceiros.TabItem.Text = "TerCeiros";
            // 
            // m_btn_terc
            // 
            this.m_btn_terc.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.m_btn_terc.BackColor = System.Drawing.Color.Transparent;
            this.m_btn_terc.ButtonStyle = Resco.Controls.OutlookControls.ImageButton.ButtonType.Normal;
            this.m_btn_terc.Checked = false;
            this.m_btn_terc.FocusedColor = System.Drawing.Color.Transparent;
            this.m_btn_terc.GradientColors = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.Black, Resco.Controls.OutlookControls.FillDirection.ForwardDiagonal);
            this.m_btn_terc.GradientColorsPressed = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.Black, System.Drawing.Color.LightGray, Resco.Controls.OutlookControls.FillDirection.ForwardDiagonal);
            this.m_btn_terc.ImageAlignment = Resco.Controls.OutlookControls.Alignment.MiddleLeft;
            this.m_btn_terc.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_btn_terc.ImageDefault")));
            this.m_btn_terc.Location = new System.Drawing.Point(3, 6);
            this.m_btn_terc.MaxStretchImageSize = new System.Drawing.Size(-1, -1);
            this.m_btn_terc.Name = "m_btn_terc";
            this.m_btn_terc.PressedBackColor = System.Drawing.Color.SandyBrown;
            this.m_btn_terc.Size = new System.Drawing.Size(115, 70);
            this.m_btn_terc.TabIndex = 3;
            this.m_btn_terc.TextAlignment = Resco.Controls.OutlookControls.Alignment.TopRight;
            this.m_btn_terc.TextDefault = "Terceiros";
            this.m_btn_terc.TextLocation = new System.Drawing.Point(-1, -1);
            this.m_btn_terc.VistaButtonInflate = new System.Drawing.Size(-4, -4);
            this.m_btn_terc.Click += new System.EventHandler(this.m_btn_terc_Click);
            // 
            // m_tabPage_Utilitarios
            // 
            this.m_tabPage_Utilitarios.BackColor = System.Drawing.Color.LightGray;
            this.m_tabPage_Utilitarios.Controls.Add(this.m_iBtn_BD);
            this.m_tabPage_Utilitarios.Controls.Add(this.m_iBtn_Aparelho);
            this.m_tabPage_Utilitarios.Controls.Add(this.m_iBtn_Sync);
            this.m_tabPage_Utilitarios.Controls.Add(this.m_iBtn_Config);
            this.m_tabPage_Utilitarios.Location = new System.Drawing.Point(0, 0);
            this.m_tabPage_Utilitarios.Name = "m_tabPage_Utilitarios";
            this.m_tabPage_Utilitarios.Size = new System.Drawing.Size(240, 256);
            this.m_tabPage_Utilitarios.TabItem.BackColor = System.Drawing.Color.Black;
            this.m_tabPage_Utilitarios.TabItem.CustomSize = new System.Drawing.Size(0, 0);
            this.m_tabPage_Utilitarios.TabItem.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_tabPage_Utilitarios.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault3")));
            this.m_tabPage_Utilitarios.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed3")));
            this.m_tabPage_Utilitarios.TabItem.Name = "Utilitários";
            this.m_tabPage_Utilitarios.TabItem.Text = "Utilitários";
            // 
            // m_iBtn_BD
            // 
            this.m_iBtn_BD.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.m_iBtn_BD.BackColor = System.Drawing.Color.Transparent;
            this.m_iBtn_BD.ButtonStyle = Resco.Controls.OutlookControls.ImageButton.ButtonType.Normal;
            this.m_iBtn_BD.Checked = false;
            this.m_iBtn_BD.FocusedColor = System.Drawing.Color.Transparent;
            this.m_iBtn_BD.GradientColors = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.Black, Resco.Controls.OutlookControls.FillDirection.ForwardDiagonal);
            this.m_iBtn_BD.GradientColorsPressed = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.Black, System.Drawing.Color.LightGray, Resco.Controls.OutlookControls.FillDirection.ForwardDiagonal);
            this.m_iBtn_BD.ImageAlignment = Resco.Controls.OutlookControls.Alignment.MiddleLeft;
            this.m_iBtn_BD.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_iBtn_BD.ImageDefault")));
            this.m_iBtn_BD.Location = new System.Drawing.Point(122, 82);
            this.m_iBtn_BD.MaxStretchImageSize = new System.Drawing.Size(-1, -1);
            this.m_iBtn_BD.Name = "m_iBtn_BD";
            this.m_iBtn_BD.PressedBackColor = System.Drawing.Color.SandyBrown;
            this.m_iBtn_BD.Size = new System.Drawing.Size(115, 70);
            this.m_iBtn_BD.TabIndex = 3;
            this.m_iBtn_BD.TextAlignment = Resco.Controls.OutlookControls.Alignment.TopRight;
            this.m_iBtn_BD.TextDefault = "Base de Dados";
            this.m_iBtn_BD.TextLocation = new System.Drawing.Point(-1, -1);
            this.m_iBtn_BD.VistaButtonInflate = new System.Drawing.Size(-4, -4);
            this.m_iBtn_BD.Click += new System.EventHandler(this.m_iBtn_BD_Click);
            // 
            // m_iBtn_Aparelho
            // 
            this.m_iBtn_Aparelho.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.m_iBtn_Aparelho.BackColor = System.Drawing.Color.Transparent;
            this.m_iBtn_Aparelho.ButtonStyle = Resco.Controls.OutlookControls.ImageButton.ButtonType.Normal;
            this.m_iBtn_Aparelho.Checked = false;
            this.m_iBtn_Aparelho.FocusedColor = System.Drawing.Color.Transparent;
            this.m_iBtn_Aparelho.GradientColors = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.Black, Resco.Controls.OutlookControls.FillDirection.ForwardDiagonal);
            this.m_iBtn_Aparelho.GradientColorsPressed = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.Black, System.Drawing.Color.LightGray, Resco.Controls.OutlookControls.FillDirection.ForwardDiagonal);
            this.m_iBtn_Aparelho.ImageAlignment = Resco.Controls.OutlookControls.Alignment.MiddleLeft;
            this.m_iBtn_Aparelho.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_iBtn_Aparelho.ImageDefault")));
            this.m_iBtn_Aparelho.Location = new System.Drawing.Point(3, 82);
            this.m_iBtn_Aparelho.MaxStretchImageSize = new System.Drawing.Size(-1, -1);
            this.m_iBtn_Aparelho.Name = "m_iBtn_Aparelho";
            this.m_iBtn_Aparelho.PressedBackColor = System.Drawing.Color.SandyBrown;
            this.m_iBtn_Aparelho.Size = new System.Drawing.Size(115, 70);
            this.m_iBtn_Aparelho.TabIndex = 2;
            this.m_iBtn_Aparelho.TextAlignment = Resco.Controls.OutlookControls.Alignment.TopRight;
            this.m_iBtn_Aparelho.TextDefault = "Aparelho";
            this.m_iBtn_Aparelho.TextLocation = new System.Drawing.Point(-1, -1);
            this.m_iBtn_Aparelho.VistaButtonInflate = new System.Drawing.Size(-4, -4);
            this.m_iBtn_Aparelho.Click += new System.EventHandler(this.m_iBtn_Aparelho_Click);
            // 
            // m_iBtn_Sync
            // 
            this.m_iBtn_Sync.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.m_iBtn_Sync.BackColor = System.Drawing.Color.Transparent;
            this.m_iBtn_Sync.ButtonStyle = Resco.Controls.OutlookControls.ImageButton.ButtonType.Normal;
            this.m_iBtn_Sync.Checked = false;
            this.m_iBtn_Sync.FocusedColor = System.Drawing.Color.Transparent;
            this.m_iBtn_Sync.GradientColors = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.Black, Resco.Controls.OutlookControls.FillDirection.ForwardDiagonal);
            this.m_iBtn_Sync.GradientColorsPressed = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.Black, System.Drawing.Color.LightGray, Resco.Controls.OutlookControls.FillDirection.ForwardDiagonal);
            this.m_iBtn_Sync.ImageAlignment = Resco.Controls.OutlookControls.Alignment.MiddleLeft;
            this.m_iBtn_Sync.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_iBtn_Sync.ImageDefault")));
            this.m_iBtn_Sync.Location = new System.Drawing.Point(122, 6);
            this.m_iBtn_Sync.MaxStretchImageSize = new System.Drawing.Size(-1, -1);
            this.m_iBtn_Sync.Name = "m_iBtn_Sync";
            this.m_iBtn_Sync.PressedBackColor = System.Drawing.Color.SandyBrown;
            this.m_iBtn_Sync.Size = new System.Drawing.Size(115, 70);
            this.m_iBtn_Sync.TabIndex = 1;
            this.m_iBtn_Sync.TextAlignment = Resco.Controls.OutlookControls.Alignment.TopRight;
            this.m_iBtn_Sync.TextDefault = "Sincronização";
            this.m_iBtn_Sync.TextLocation = new System.Drawing.Point(-1, -1);
            this.m_iBtn_Sync.VistaButtonInflate = new System.Drawing.Size(-4, -4);
            this.m_iBtn_Sync.Click += new System.EventHandler(this.m_iBtn_Sync_Click);
            // 
            // m_iBtn_Config
            // 
            this.m_iBtn_Config.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.m_iBtn_Config.BackColor = System.Drawing.Color.Transparent;
            this.m_iBtn_Config.ButtonStyle = Resco.Controls.OutlookControls.ImageButton.ButtonType.Normal;
            this.m_iBtn_Config.Checked = false;
            this.m_iBtn_Config.FocusedColor = System.Drawing.Color.Transparent;
            this.m_iBtn_Config.GradientColors = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.Black, Resco.Controls.OutlookControls.FillDirection.ForwardDiagonal);
            this.m_iBtn_Config.GradientColorsPressed = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.Black, System.Drawing.Color.LightGray, Resco.Controls.OutlookControls.FillDirection.ForwardDiagonal);
            this.m_iBtn_Config.ImageAlignment = Resco.Controls.OutlookControls.Alignment.MiddleLeft;
            this.m_iBtn_Config.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_iBtn_Config.ImageDefault")));
            this.m_iBtn_Config.Location = new System.Drawing.Point(3, 6);
            this.m_iBtn_Config.MaxStretchImageSize = new System.Drawing.Size(-1, -1);
            this.m_iBtn_Config.Name = "m_iBtn_Config";
            this.m_iBtn_Config.PressedBackColor = System.Drawing.Color.SandyBrown;
            this.m_iBtn_Config.Size = new System.Drawing.Size(115, 70);
            this.m_iBtn_Config.TabIndex = 0;
            this.m_iBtn_Config.TextAlignment = Resco.Controls.OutlookControls.Alignment.TopRight;
            this.m_iBtn_Config.TextDefault = "Configuração";
            this.m_iBtn_Config.TextLocation = new System.Drawing.Point(-1, -1);
            this.m_iBtn_Config.VistaButtonInflate = new System.Drawing.Size(-4, -4);
            this.m_iBtn_Config.Click += new System.EventHandler(this.m_iBtn_Config_Click);
            // 
            // Form_Inicial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_tabPrincipal);
            this.Controls.Add(this.m_tBarWinMenuTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Inicial";
            this.Text = "BelsaVia";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form_Inicial_Load);
            this.Activated += new System.EventHandler(this.Form_Inicial_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_Inicial_Closing);
            this.m_tabPrincipal.ResumeLayout(false);
            this.m_tabPage_Documentos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_iBtn_DocRecolha)).EndInit();
            this.m_tabPage_Artigos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_iBtn_Artigos)).EndInit();
            this.m_tabPage_Terceiros.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_btn_terc)).EndInit();
            this.m_tabPage_Utilitarios.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_iBtn_BD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_iBtn_Aparelho)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_iBtn_Sync)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_iBtn_Config)).EndInit();
            this.ResumeLayout(false);

        }

        public Form_Inicial(IntPtr winHandle)
        {
            InitializeComponent();
            this.splashHandle = winHandle;

            // Must follow InitializeComponent, because the tab page it removes is created there.
            HideItems();
        }

        private void Form_Inicial_Load(object sender, System.EventArgs e)
        {
          
            // The version update runs only when CheckDB(false) returns 0; for any other result,
            // loading goes on without it.
            if (TI_PDA.BD.BDGestBase.CheckDB(false) == 0)
            {
                CtrlDbVersion ctrlDb = new CtrlDbVersion(PDARegistry.GetFullDBPath());
                // On failure the form closes before Form_Load runs, so the Closing handler
                // restores m_OrientationAtApplicationStart while it still holds its default value.
                if (!ctrlDb.CheckAndUpdateDatabase())
                {
                    ShowMsgBox.ShowErr("Erro ao atualizar a versão das tabelas.");
                    this.Close();
                    return;
                }

            }

            m_tabPrincipal.SelectedTab = m_tabPage_Documentos;

            // Repositions the close button using the current form width.
            PDAToolBar.ReDrawFormCloseBtn(this.m_tBarWinMenuTop, 0, Width);
            
            // Records the start orientation that RestoreFormOrientation and Form_Deactivate later
            // apply.
            Form_Load(sender, e);

         }

        private void Form_Inicial_Activated(object sender, System.EventArgs e)
        {
            // Activated fires on every activation, but after the first one the handle is zero, so
            // nothing is sent again.
            if (splashHandle != IntPtr.Zero)
            {
                Microsoft.WindowsCE.Forms.Message message = Microsoft.WindowsCE.Forms.Message.Create(splashHandle,
               (int)WinMsg.WM_DESTROY, IntPtr.Zero, IntPtr.Zero);

                MessageWindow.SendMessage(ref message);
            }
            splashHandle = IntPtr.Zero;
        }

        private void Form_Inicial_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            RestoreFormOrientation();
        }


        void HideItems()
        {

            // Only the page is detached from the tab control; the page and its button still exist.
            m_tabPrincipal.TabPages.Remove(m_tabPage_Terceiros);
           
        }

        private void m_iBtn_Artigos_Click(object sender, System.EventArgs e)
        {
            // Database-dependent forms pass the CheckDB(true) result, while Config, BD and
            // Aparelho pass 0 so they always open.
            OpenForm("Form_Artigos", BDGestBase.CheckDB(true));
        }

        private void m_btn_terc_Click(object sender, System.EventArgs e)
        {
            OpenForm("Form_Terceiros", BDGestBase.CheckDB(true));
        }

        private void m_iBtn_Config_Click(object sender, System.EventArgs e)
        {
            OpenForm("Form_Config", 0);
        }

        private void m_iBtn_BD_Click(object sender, System.EventArgs e)
        {
            OpenForm("Form_BD", 0);
        }

        private void m_iBtn_Sync_Click(object sender, System.EventArgs e)
        {
            OpenForm("Form_Sync", BDGestBase.CheckDB(true));
        }

        private void m_iBtn_DocRecolha_Click(object sender, System.EventArgs e)
        {
            OpenForm("Form_DocArmz", BDGestBase.CheckDB(true));
        }

        private void m_iBtn_Aparelho_Click(object sender, System.EventArgs e)
        {
            OpenForm("Form_Aparelho", 0);
        }

        /// <summary>
        /// Does nothing unless chk is 0. The form name must match a case label exactly, because the
        /// switch compares plain strings.
        /// </summary>
        void OpenForm(string form, int chk)
        {
            if (chk == 0)
            {
                System.Windows.Forms.Form frm = null;
                switch (form)
                {
                    case "Form_Artigos":
                        frm = new Form_Artigos(true, "Nome");
                        break;
                    case "Form_Terceiros":
                        frm = new Form_Terceiros(true, "Clientes");
                        break;
                    case "Form_Config":
                        frm = new Form_Config();
                        break;
                    case "Form_BD":
                        frm = new Form_BD();
                        break;
                    case "Form_Sync":
                        frm = new Form_Sync();
                        break;
                    case "Form_DocArmz":
                        frm = new Form_DocArmz();
                        break;
                    case "Form_Aparelho":
                        frm = new Form_Aparelho();
                        break;
                    default:
                        break;
                }

                try
                {
                    // ShowDialog blocks until the child form closes; any exception raised while it
                    // is shown appears as an error message instead of ending the application.
                    frm.ShowDialog();
                }
                catch (Exception exp)
                {
                    ShowMsgBox.ShowErr(exp.Message);
                }



            }
        }

        private void m_tBarWinMenuTop_ItemEntered(object sender, System.EventArgs e)
        {
            // Index 0 is the title item and -1 means nothing is selected, so only later items are
            // checked, and only the one named "m_tbItem_Close" asks whether to exit.
            if (m_tBarWinMenuTop.SelectedIndex > 0 && m_tBarWinMenuTop.Items[m_tBarWinMenuTop.SelectedIndex].Name.Equals("m_tbItem_Close"))
            {
                if (ShowMsgBox.ShowQuest("Deseja sair da aplicação?") == System.Windows.Forms.DialogResult.Yes)
                    this.Close();
            }
        }

        /// <summary>
        /// Captures the orientation current at load; it is the value restored on close and on
        /// deactivation.
        /// </summary>
        public void Form_Load(object sender, System.EventArgs e)
        {
            m_OrientationAtApplicationStart = Microsoft.WindowsCE.Forms.SystemSettings.ScreenOrientation;
        }

        /// <summary>
        /// Redraws the close button for the new width, then raises the static orientation event
        /// when it has subscribers.
        /// </summary>
        public void OrientationWatcher_Changed(object sender, ChangeEventArgs args)
        {
            PDAToolBar.ReDrawFormCloseBtn(this.m_tBarWinMenuTop, 0, Width);
            
            if (f != null)
                 f();
        }

        /// <summary>
        /// Returns true only when it raised the event. On OS major versions below 5 the first call
        /// always raises it, because m_FirstResizeEvent starts true. After that it fires only when
        /// the orientation differs from the last one recorded; for example, several resizes during
        /// one rotation to landscape raise it once.
        /// </summary>
        public bool Form_Resize(object sender, System.EventArgs e)
        {
            if (IsWindowsMobile_5_OrLater == false)
            {
                // WM2003 only generates ResizeEvents on rotating the screen.
                // Therefore it may generate to ResizeEvents when landscape mode is on:
                // First, according to the event ApplicationRotate has been called.
                // Second, according to the fact that there is really a animation movement between
                // landscape and portrait mode. During this time the screenorientation seem to have fluctuations
                // Result: call only ApplicationRotate until screenorientation has been settled
                if ((Microsoft.WindowsCE.Forms.SystemSettings.ScreenOrientation != m_LastResizeOrientation) || m_FirstResizeEvent)
                {
                    m_LastResizeOrientation = Microsoft.WindowsCE.Forms.SystemSettings.ScreenOrientation;
                    m_FirstResizeEvent = false;

                    if(f != null)
                      f();

                    return true;
                }
            }
            return false;
        }

        public static void FormPotrait(object sender, System.EventArgs e)
        {
            // When a RESCO RoundAbout MenuControl is activated, the screen orientation 
            // is rotated according of the preset of this control.
            // After closing this RoundAbout this property is changed to default.
            // Therefore this event restores the screen orientation used by the application.
            Microsoft.WindowsCE.Forms.SystemSettings.ScreenOrientation = Microsoft.WindowsCE.Forms.ScreenOrientation.Angle0;
        }

        public static void FormLandscape(object sender, System.EventArgs e)
        {
            // When a RESCO RoundAbout MenuControl is activated, the screen orientation 
            // is rotated according of the preset of this control.
            // After closing this RoundAbout this property is changed to default.
            // Therefore this event restores the screen orientation used by the application.
            Microsoft.WindowsCE.Forms.SystemSettings.ScreenOrientation = Microsoft.WindowsCE.Forms.ScreenOrientation.Angle90;
        }

        #region Handle Orientation/Resize-Events
        // WM2003 (only) generates a resize-event after a formchange, WM supplies this event additionally

        private Microsoft.WindowsCE.Forms.ScreenOrientation m_LastResizeOrientation;
        /// <summary>
        /// Set in Form_Load and applied by RestoreFormOrientation and Form_Deactivate.
        /// </summary>
        private Microsoft.WindowsCE.Forms.ScreenOrientation m_OrientationAtApplicationStart;
        private bool m_FirstResizeEvent = true;
        /// <summary>
        /// Saved by Form_Deactivate and applied by Form_Activated; it holds its default value until
        /// a deactivation has happened.
        /// </summary>
        private Microsoft.WindowsCE.Forms.ScreenOrientation m_ApplicationOrientationOnDeactivate;
        /// <summary>
        /// Static multicast delegate shared by every instance; it is null when there are no
        /// subscribers, hence the null checks before calling it.
        /// </summary>
        private static EvtHandlerSimplyFuncion f;

        /// <summary>
        /// The add and remove accessors are marked Synchronized, so concurrent subscriptions cannot
        /// interleave their updates to f.
        /// </summary>
        public static event EvtHandlerSimplyFuncion EvtOrientationChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { f += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { f -= value; }
        }
        #endregion


        #region Event Deactivate/Activate

        /// <summary>
        /// The current orientation must be saved before the start orientation is applied; in the
        /// reverse order the saved value would be the start orientation itself.
        /// </summary>
        private void Form_Deactivate(object sender, System.EventArgs e)
        {
            // Save current orientation, may be changed by external MenuControl on deactivate
            m_ApplicationOrientationOnDeactivate = Microsoft.WindowsCE.Forms.SystemSettings.ScreenOrientation;

            // Restore orientation after application has started
            Microsoft.WindowsCE.Forms.SystemSettings.ScreenOrientation = m_OrientationAtApplicationStart;
        }

        /// <summary>
        /// Reapplies the orientation that was current when Form_Deactivate last ran.
        /// </summary>
        private void Form_Activated(object sender, System.EventArgs e)
        {
            // Restore orientation on activating form, may bee overwritten by reopen RoundAbout
            Microsoft.WindowsCE.Forms.SystemSettings.ScreenOrientation = m_ApplicationOrientationOnDeactivate;
        }

        /// <summary>
        /// Called from Form_Inicial_Closing so the device leaves the application in the orientation
        /// it had at load.
        /// </summary>
        private void RestoreFormOrientation()
        {
            Microsoft.WindowsCE.Forms.SystemSettings.ScreenOrientation = m_OrientationAtApplicationStart;
        }
        #endregion
    }


}
