/*
 * A maximised, borderless screen that lets the user start an import of articles, with a progress
 * overlay while it runs. The constructor builds a BDGest over the registry database path, and Load
 * opens its connection, closing the form at once if that fails. Both toolbar close paths go
 * through CloseThisForm, so the connection is closed first. Choosing a shortcut asks a yes/no
 * question. On yes it lays a SolmeRaProgressBar over the form, builds a ServerConnection on the
 * same BDGest, routes its progress to the bar, resets the shared XmlBase counters and runs the
 * import before removing the bar.
 */
namespace TaltaNor.Forms
{
    using Resco.Controls.CommonControls;
    using Resco.Controls.OutlookControls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.SqlServerCe;
    using System.Drawing;
    using System.Windows.Forms;
    using TI_PDA;
    using TI_PDA.MsgBox;
    using TI_PDA.Util;
    using TI_PDA.SolmeRa.ProgressBar;    
    using TaltaNor.BD;
    using TaltaNor.Conn;
    using TaltaNor.XML;

    public class Form_Sync : System.Windows.Forms.Form
    {        
        /// <summary>
        /// Database wrapper shared with every ServerConnection this form creates; opened in Load
        /// and closed in CloseThisForm or when Load fails.
        /// </summary>
        private BDGest m_db;
        /// <summary>
        /// Replaced by a new overlay on each confirmed shortcut and only detached from Controls
        /// afterwards, so between runs it still points at the last one.
        /// </summary>
        SolmeRaProgressBar m_ppBar;
        private System.ComponentModel.IContainer components;
        private Resco.Controls.OutlookControls.OutlookShortcutBar m_shortCutBar_Sync;
        private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuTop;
        private System.Windows.Forms.ImageList m_Sync_imageList;
        private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuBottom;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem1;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem2;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem3;

        //==============================================================================================================
        public Form_Sync()
        {
            InitializeComponent();
            // Runs after InitializeComponent, because the groups it removes are only added there.
            HideItems();
            // The event is static, so this subscription outlives the form unless Form_Sync_Closing
            // removes it.
            Form_Inicial.EvtOrientationChanged += new EvtHandlerSimplyFuncion(Form_Inicial_EvtOrientationChanged);
            m_db = new BDGest(PDARegistry.GetFullDBPath());
            // Places the close button against the current form width; the orientation handler
            // repeats this for each later width.
            PDAToolBar.ReDrawFormCloseBtn(m_tBarWinMenuTop, 0, this.Width);        
        }

        //==============================================================================================================
        private void HideItems()
        {
            // InitializeComponent adds the import and export groups, so after this only the import
            // group is shown.
            m_shortCutBar_Sync.Groups.Remove(m_shortCutBar_Sync.Groups["m_grp_Exp"]);
        }

        //==============================================================================================================
        int Form_Inicial_EvtOrientationChanged()
        {
            PDAToolBar.ReDrawFormCloseBtn(m_tBarWinMenuTop, 0, this.Width);
            // The delegate type requires an int result; nothing in the handler fails, so it always
            // returns 0.
            return 0;
        }

        //==============================================================================================================
        private void Form_Sync_Load(object sender, System.EventArgs e)
        {
            // With one group left, Count - 1 is 0, which opens the import group on load.
            m_shortCutBar_Sync.SelectedIndex = m_shortCutBar_Sync.Groups.Count - 1;

            // Any non-zero result is treated as failure: the connection is closed and the form
            // shuts before the user can start a transfer.
            if (m_db.OpenConnection() != 0)
            {
                m_db.CloseConnection();
                this.Close();
            }         
        }

        //==============================================================================================================
        private void m_OSBar_Sync_ShortcutEntered(object sender, SelectedIndexChangedEventArgs e)
        {
            Group grp                   = m_shortCutBar_Sync.Groups[e.GroupIndex];

            // The article-import prompt is the default; the branches below replace it only for
            // matching shortcut or group names.
            string strQuestion          = "Deseja importar Artigos?";
            if ( grp.Shortcuts[e.ShortcutIndex].Name.Equals("m_shortcut_Terc")    )
                                     strQuestion = "Deseja importar Terceiros?";

            else if                  (grp.Name.Equals("m_grp_Exp")                 )
                                     strQuestion = "Deseja exportar dados?";

            else if                  (grp.Name.Equals("m_grp_Teste")               )
                                     strQuestion = "Testar a Sincronização?";

            // True only for the articles shortcut; it alone allows the sync date to be stored
            // after a successful import.
            Boolean bIsImp              = grp.Shortcuts[e.ShortcutIndex].Name.Equals("m_shortcut_Art");
            
            if  ( ShowMsgBox.ShowQuest(strQuestion) == DialogResult.Yes )
            {               
                AddTIPBarPanel();
                
                // Refresh forces the label to paint now, because the import below runs on the UI
                // thread and no paint messages are handled until it ends.
                m_ppBar.lblStatus.Text = "A conectar ao servidor...";
                m_ppBar.lblStatus.Refresh();

                // These bar values are fixed steps around building the connection; from the import
                // on, the bar is driven by HndPbar.
                m_ppBar.pBar.Value = 40;
                            
                ServerConnection objConn    = new ServerConnection(m_db);
                m_ppBar.pBar.Value          = 100;

                // evento para progress bar
                objConn.HndPbar             = new Action<int, string>(m_ppBar.SetVals);

                // por defeito só existe 1 ficheiro
                XmlBase.Next                                    = 0;
                // These static counters are shared with the XML layer and must be reset before
                // each transfer, or values left by the last run would carry over.
                XmlBase.NrRecs                                  = 1;
                XmlBase.TransfNOfM = 0;
                XmlBase.TransfNumber = 1;

                // === IMPORTAÇÃO ============================================================
                if  ( grp.Name.Equals("m_grp_Imp") )
                {
                    // Stays -1 when the import throws or no matching shortcut runs, so the
                    // registry date is written only after a run that returned 0.
                    int iRes                            = -1;

                    // An exception is shown to the user and not rethrown, so the code still
                    // reaches RemoveTIPBarPanel.
                    try
                    {
                        if (grp.Shortcuts[e.ShortcutIndex].Name.Equals("m_shortcut_Art"))
                            iRes                        = objConn.ImportTBLArtigos();
                    }
                    catch (Exception xpt)
                    {
                        ShowMsgBox.ShowErr(xpt.Message);
                    }

                    // The date is stored as yyyy-MM-dd, a zero-padded year-month-day string.
                    if (iRes == 0)
                    {
                        // Registo usado para os filtros à importação
                        if (bIsImp)
                            PDARegistry.SetRegistryValue("DtSyncArt", DateTime.Now.ToString("yyyy-MM-dd"));
                    }

                }
                // === EXPORTAÇÃO ============================================================
                else if  ( grp.Name.Equals("m_grp_Exp") )
                {
                    // No action runs for this shortcut; the overlay is added and removed around an
                    // empty block.
                    if (grp.Shortcuts[e.ShortcutIndex].Name.Equals("m_shortcut_Docum"))
                    {
                    }
                }
                
                RemoveTIPBarPanel();
            }            
        }

        //==============================================================================================================
        // cria o controlo que simula a ProgressBar
        void AddTIPBarPanel()
        {
            this.SuspendLayout();
            // Sized to the whole form and brought to the front so it covers the shortcut bar and
            // the user can't pick another shortcut mid-transfer.
            m_ppBar                             = new SolmeRaProgressBar(this.Width, this.Height);
            this.Controls.Add(m_ppBar);
            m_ppBar.BringToFront();
            this.ResumeLayout(false);
            // Update paints the overlay at once, before the synchronous work starts.
            this.Update();
        }

        //==============================================================================================================
        void RemoveTIPBarPanel()
        {
            this.SuspendLayout();
            this.Controls.Remove(m_ppBar);
            this.ResumeLayout(false);
            this.Update();
        }

        //==============================================================================================================
        private void m_tBarWinMenuTop_ItemEntered(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and indexing Items with it would
            // throw.
            if (m_tBarWinMenuTop.SelectedIndex >= 0)
            {
                if (m_tBarWinMenuTop.Items[m_tBarWinMenuTop.SelectedIndex].Name.Equals("m_tbItem_Close"))
                    CloseThisForm();
            }
        }

        //==============================================================================================================
        private void CloseThisForm()
        {
            // Closing the database first keeps the connection from staying open after the form
            // goes away.
            m_db.CloseConnection();
            this.Close();
        }

        //==============================================================================================================
        private void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            // -1 means no item is selected.
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
                return;

            string strKeyItem           = m_tBarWinMenuBottom.Items[m_tBarWinMenuBottom.SelectedIndex].Name;

            if ( strKeyItem == "m_tBarItem_Back" )
                CloseThisForm();
        }

        //==============================================================================================================
        private void Form_Sync_Closing(object sender, CancelEventArgs e)
        {
            // Removing works with a new delegate instance because delegates compare equal by
            // target and method, so this detaches the handler added in the constructor.
            Form_Inicial.EvtOrientationChanged   -= new EvtHandlerSimplyFuncion(Form_Inicial_EvtOrientationChanged);
        }

        //==============================================================================================================
        protected override void Dispose(bool disposing)
        {
            // components is null when the designer added no container-owned components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //==============================================================================================================
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Sync));
            Resco.Controls.OutlookControls.Group group1 = new Resco.Controls.OutlookControls.Group();
            Resco.Controls.OutlookControls.Shortcut shortcut1 = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Group group2 = new Resco.Controls.OutlookControls.Group();
            Resco.Controls.OutlookControls.Shortcut shortcut2 = new Resco.Controls.OutlookControls.Shortcut();
            this.m_Sync_imageList = new System.Windows.Forms.ImageList();
            this.toolbarItem1 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem2 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem3 = new Resco.Controls.CommonControls.ToolbarItem();
            this.m_shortCutBar_Sync = new Resco.Controls.OutlookControls.OutlookShortcutBar();
            this.m_tBarWinMenuTop = new Resco.Controls.CommonControls.ToolbarControl();
            this.m_tBarWinMenuBottom = new Resco.Controls.CommonControls.ToolbarControl();
            this.SuspendLayout();
            // 
            // m_Sync_imageList
            // 
            this.m_Sync_imageList.ImageSize = new System.Drawing.Size(48, 48);
            this.m_Sync_imageList.Images.Clear();
            this.m_Sync_imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.m_Sync_imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            this.m_Sync_imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
            this.m_Sync_imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
            this.m_Sync_imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
            // 
            // toolbarItem1
            // 
            this.toolbarItem1.BackColor = System.Drawing.Color.Black;
            this.toolbarItem1.CustomSize = new System.Drawing.Size(210, 20);
            this.toolbarItem1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.toolbarItem1.ForeColor = System.Drawing.Color.White;
            this.toolbarItem1.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.toolbarItem1.Name = "m_tbItem_Title";
            this.toolbarItem1.Text = "Sincronização";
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
            this.toolbarItem2.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Radio;
            // 
            // toolbarItem3
            // 
            this.toolbarItem3.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem3.CustomSize = new System.Drawing.Size(60, 25);
            this.toolbarItem3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.toolbarItem3.ForeColor = System.Drawing.Color.White;
            this.toolbarItem3.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem3.ImagePressed")));
            this.toolbarItem3.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.toolbarItem3.Name = "m_tBarItem_Back";
            this.toolbarItem3.Text = "Voltar";
            this.toolbarItem3.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleRight;
            this.toolbarItem3.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Radio;
            // 
            // m_shortCutBar_Sync
            // 
            this.m_shortCutBar_Sync.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_shortCutBar_Sync.GroupHeight = 35;
            group1.GradientBackColor = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, Resco.Controls.OutlookControls.FillDirection.ForwardDiagonal);
            group1.Name = "m_grp_Imp";
            group1.SelShortcutsBackColor = System.Drawing.Color.SandyBrown;
            shortcut1.AutoTransparent = true;
            shortcut1.ImageIndex = 0;
            shortcut1.Name = "m_shortcut_Art";
            shortcut1.Text = "Artigos";
            group1.Shortcuts.Add(shortcut1);
            group1.ShortcutsBackColor = System.Drawing.Color.LightGray;
            group1.ShortcutsFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            group1.ShortcutsImageList = this.m_Sync_imageList;
            group1.ShortcutsWidth = 119;
            group1.Text = "Importação";
            group1.UseGradient = true;
            group2.GradientBackColor = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, Resco.Controls.OutlookControls.FillDirection.ForwardDiagonal);
            group2.Name = "m_grp_Exp";
            group2.SelShortcutsBackColor = System.Drawing.Color.SandyBrown;
            shortcut2.AutoTransparent = true;
            shortcut2.ImageIndex = 2;
            shortcut2.Name = "m_shortcut_Docum";
            shortcut2.Text = "Documentos";
            group2.Shortcuts.Add(shortcut2);
            group2.ShortcutsBackColor = System.Drawing.Color.LightGray;
            group2.ShortcutsFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            group2.ShortcutsImageList = this.m_Sync_imageList;
            group2.ShortcutsWidth = 119;
            group2.Text = "Exportação";
            group2.UseGradient = true;
            this.m_shortCutBar_Sync.Groups.Add(group1);
            this.m_shortCutBar_Sync.Groups.Add(group2);
            this.m_shortCutBar_Sync.GroupsBackColor = System.Drawing.SystemColors.Desktop;
            this.m_shortCutBar_Sync.GroupsFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.m_shortCutBar_Sync.GroupsForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_shortCutBar_Sync.Location = new System.Drawing.Point(0, 29);
            this.m_shortCutBar_Sync.Name = "m_shortCutBar_Sync";
            this.m_shortCutBar_Sync.SelGroupsBackColor = System.Drawing.Color.DarkOrange;
            this.m_shortCutBar_Sync.Size = new System.Drawing.Size(240, 266);
            this.m_shortCutBar_Sync.TabIndex = 0;
            this.m_shortCutBar_Sync.Text = "m_outlookBar_Sync";
            this.m_shortCutBar_Sync.TouchScrolling = false;
            this.m_shortCutBar_Sync.TouchSensitivity = 0;
            this.m_shortCutBar_Sync.UseVistaStyle = true;
            this.m_shortCutBar_Sync.ShortcutEntered += new Resco.Controls.OutlookControls.SelectedIndexChangedEventHandler(this.m_OSBar_Sync_ShortcutEntered);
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
            // m_tBarWinMenuBottom
            // 
            this.m_tBarWinMenuBottom.BackColor = System.Drawing.Color.Black;
            this.m_tBarWinMenuBottom.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("m_tBarWinMenuBottom.BackgroundImage")));
            this.m_tBarWinMenuBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_tBarWinMenuBottom.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem3);
            this.m_tBarWinMenuBottom.ItemsAlignment = Resco.Controls.CommonControls.Alignment.TopLeft;
            this.m_tBarWinMenuBottom.Location = new System.Drawing.Point(0, 295);
            this.m_tBarWinMenuBottom.Name = "m_tBarWinMenuBottom";
            this.m_tBarWinMenuBottom.SelectedIndex = -1;
            this.m_tBarWinMenuBottom.Size = new System.Drawing.Size(240, 25);
            this.m_tBarWinMenuBottom.TabIndex = 22;
            this.m_tBarWinMenuBottom.ItemEntered += new System.EventHandler(this.m_tBarWinMenuBottom_ItemEntered);
            // 
            // Form_Sync
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_shortCutBar_Sync);
            this.Controls.Add(this.m_tBarWinMenuBottom);
            this.Controls.Add(this.m_tBarWinMenuTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_Sync";
            this.Text = "Sincronização";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form_Sync_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_Sync_Closing);
            this.ResumeLayout(false);

        }
    }
}
