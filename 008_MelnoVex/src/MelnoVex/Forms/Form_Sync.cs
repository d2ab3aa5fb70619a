/*
 * Lets the user import the article table or an inventory from a server over a shortcut bar, and
 * exposes static helpers that other forms can call to import or send an inventory against their
 * own database. A confirmed shortcut tap, ImportInventario and SendInventario all funnel into
 * TransfInventario. TransfInventario lays a progress bar over the calling form, resets XmlBase's
 * static transfer counters, and calls one ServerConnection method chosen by the connection type. A
 * result of 0 is treated as success wherever it is checked. The form opens its own database in
 * Load and closes it on a failed open or when the form closes.
 */
namespace MelnoVex.Forms
{
    using Conn;
    using TI_PDA.MsgBox;
    using Resco.Controls.OutlookControls;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using TI_PDA.SolmeRa.ProgressBar;
    using TI_PDA.Util;
    using MelnoVex.BD;
    using MelnoVex.XML;
    using TI_PDA.InputMsg;
    using Shortcut = Resco.Controls.OutlookControls.Shortcut;

    public class Form_Sync : Form_Base
    {
        /// <summary>
        /// Connection created in the constructor, opened in Form_Sync_Load and closed in
        /// Form_Sync_Closing, or straight away when opening fails.
        /// </summary>
        private MelnoVex.BD.BDGest m_db;
        private IContainer components;
        private OutlookShortcutBar m_shortCutBar_Sync;
        private ImageList m_Sync_imageList;

        public Form_Sync()
            : base("Sincronização")
        {
            this.InitializeComponent();
            // Must follow InitializeComponent, because the groups it removes are only created
            // there.
            this.HideItems();
            this.InitComponent();
            this.m_db = new MelnoVex.BD.BDGest(PDARegistry.GetFullDBPath());
        }

        private void InitComponent()
        {
            // Each call moves a control to index 0, so after the three calls the shortcut bar sits
            // at the front of the z-order, ahead of both menu bars.
            base.Controls.SetChildIndex(this.m_tBarWinMenuTop, 0);
            base.Controls.SetChildIndex(this.m_tBarWinMenuBottom, 0);
            base.Controls.SetChildIndex(this.m_shortCutBar_Sync, 0);
        }

        private void HideItems()
        {
            // Drops the export group, so while it is removed the "m_grp_Exp" branch in the
            // shortcut handler cannot be reached from this bar.
            this.m_shortCutBar_Sync.Groups.Remove(this.m_shortCutBar_Sync.Groups["m_grp_Exp"]);
        }

        private void Form_Sync_Load(object sender, EventArgs e)
        {
            // With the export group removed only one group is left, so Count - 1 is 0 and the
            // import group is selected.
            this.m_shortCutBar_Sync.SelectedIndex = this.m_shortCutBar_Sync.Groups.Count - 1;
            // Any nonzero return counts as a failed open, and the form shuts itself.
            if (this.m_db.OpenConnection() != 0)
            {
                this.m_db.CloseConnection();
                base.Close();
            }
        }

        private void m_OSBar_Sync_ShortcutEntered(object sender, SelectedIndexChangedEventArgs e)
        {
            string msg = null;
            string shortcutName = this.m_shortCutBar_Sync.Groups[e.GroupIndex].Shortcuts[e.ShortcutIndex].Name;
            string grpName = this.m_shortCutBar_Sync.Groups[e.GroupIndex].Name;
            switch (shortcutName)
            {
                case "m_shortcut_Art": msg = "Importar artigos?"; break;
                case "m_shortcut_Inv": msg = "Importar Inventário?"; break;
            }
            // Any shortcut in the export group gets this message instead of the one chosen by
            // name.
            if (grpName.Equals("m_grp_Exp"))
            {
                msg = "Exportar recolha/inventário?";
            }
            if (ShowMsgBox.ShowQuest(msg) == DialogResult.Yes)
            {
                switch (grpName)
                {
                    case "m_grp_Imp":
                        switch (shortcutName)
                        {
                            case "m_shortcut_Art":
                                try
                                {
                                    // Article import takes no inventory number, so -1 is passed; 2
                                    // selects the article-table import from the conntype mapping
                                    // above SendInventario.
                                    int i = Form_Sync.TransfInventario(this, this.m_db, -1, 2, false);
                                    if (i==0) {
                                        // The sync date is saved as year-month-day text, and only
                                        // when the transfer returns 0.
                                        PDARegistry.SetRegistryValue("DtSyncArt", DateTime.Now.ToString("yyyy-MM-dd") );
                                    }
                                    
                                }
                                catch (Exception ex)
                                {
                                    ShowMsgBox.Show(ex.Message);
                                }
                                return;

                            case "m_shortcut_Inv":
                                Form_Sync.ImportInventario(this, this.m_db);
                                return;
                        }

                        // Any other shortcut in the import group, and every other group, does
                        // nothing.
                        return;

                    default:
                        return;
                }
            }
        }






        public static void ImportInventario(Form form, BDGest db)
        {           
            // The box opens with "0", so accepting the default ends at the nr_inv <= 0 check
            // without importing anything.
            string nrinv = ShowInputBox.Show("BelsaVia", 1, "Digite o nº de Inventário.", "0", new string[0]);
            if (string.IsNullOrEmpty(nrinv))
                return;

            // Non-numeric input or a value above 32767 throws here; the message is shown and
            // nothing is imported.
            short nr_inv;
            try
            {
                nr_inv = Convert.ToInt16(nrinv);
            }
            catch (Exception ex)
            {
                ShowMsgBox.Show(ex.Message);
                return;
            }
            // Zero and negative numbers stop without any message.
            if (nr_inv <= 0)
                return;

            // An inventory already held locally is refused until it is finished and sent.
            if (db.ExisteInventario(nr_inv))
            {
                ShowMsgBox.Show("O inventário " + nr_inv + " já existe. Finalize e envie para o BelsaVia.");
                return;
            }

            try
            {
                // 0 selects the inventory import; the "Concluído." box appears only on a 0 result.
                if (TransfInventario(form, db, nr_inv, 0, false)==0) {
                    ShowMsgBox.Show("Concluído.");
                }
                
                
            }
            catch (Exception ex)
            {
                ShowMsgBox.Show(ex.Message);
            }
        }
        
        // conntype == 0..importar inv; 1..enviar inv; 2..import tbl artigos
        public static int SendInventario(Form form, BDGest bd, short nr_inv)
        {  // pergunta se pretende enviar artigos por contar

            bool mostraDialogo = false;
            // The loop runs again after the user looks at the uncounted lines in Form_Artigos, so
            // counts entered there are checked again. It ends once no uncounted lines are left or
            // the user declines to view them.
            do
            {
                if (bd.ExisteLinhasNaoCont(nr_inv))
                {
                    if (ShowMsgBox.ShowQuest("Existem artigos não inventariados, pretende visualiza-los?") == DialogResult.Yes)
                    {
                        using (Form_Artigos frm_art = new Form_Artigos(true, "Nome"))
                        {
                            frm_art.TipoPesquisa = 4; // Pesquisa Rápida/Artigos Não contados
                            frm_art.NrInventario = nr_inv;
                            frm_art.ShowDialog();
                        }
                    }
                    else
                        mostraDialogo = true;
                }
                else
                    mostraDialogo = true;

            } while (!mostraDialogo);           
            // verificar se existe contagem primeiro
            if (!bd.ExisteContagem(nr_inv))
            {
                ShowMsgBox.Show("Não existe contagem!");
                return -1;
            }

            // Returns -1 both when no count exists and when the user declines, so callers cannot
            // tell these cases apart.
            DialogResult dr = ShowMsgBox.ShowQuest("Tem a certeza que pretende enviar os artigos inventariados?");
            if (dr == DialogResult.Yes)
            {
                // This path always sends with subst false.
                bool subst = false;
                return TransfInventario(form, bd, nr_inv, (int)ConnType.SendInventario, subst);
            }
            else
            {
                return -1;
            }
        }


        public static int TransfInventario(Form form, BDGest bd, short nrInv, int conntype, bool subst)
        {
            // Stays -1 when conntype matches no case or the connection call throws.
            int result = -1;
            // progressbar
            SolmeRaProgressBar tipBar = Form_Sync.AddTIPBarPanel(form);
            ServerConnection conn = null;
            try
            {
                conn = new ServerConnection(bd);
                tipBar.SetVals(0, "");
                // XmlBase's counters are static and shared, so they go back to their starting
                // values before every transfer and nothing carries over from the last one.
                XmlBase.Next = 0;
                XmlBase.NrRecs = 1;
                XmlBase.TransfNOfM = 0;
                XmlBase.TransfNumber = 1;
                // ServerConnection reports progress through this callback, which moves the overlay
                // bar.
                conn.HndPbar = new Action<int, String>(tipBar.SetVals);
                switch (conntype)
                {
                    case (int)ConnType.ImportInventario:
                        result = conn.ImportInventario(nrInv);
                        break;
                    case (int)ConnType.SendInventario:
                        result = conn.SendInventario(nrInv, subst);
                        break;
                    case (int)ConnType.ReceiveArtigos:
                        result = conn.ImportTBLArtigos();
                        break;
                }
                if (result == 0)
                {
                    tipBar.SetVals(100, "Concluído.");
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown here and not rethrown, so callers such as ImportInventario
                // only catch errors raised outside this try.
                tipBar.SetVals(-1, "Concluído.");
                Form_Sync.RemoveTIPBarPanel(form, tipBar);
                ShowMsgBox.ShowErr(ex.Message);
            }
            Form_Sync.RemoveTIPBarPanel(form, tipBar);
            return result;
        }

        private static void RemoveTIPBarPanel(Form form, SolmeRaProgressBar ppBar)
        {
            // Suspending layout and calling Update repaints the form at once, so the bar
            // disappears before any message box opens.
            form.SuspendLayout();
            form.Controls.Remove(ppBar);
            form.ResumeLayout(false);
            form.Update();
        }

        private static SolmeRaProgressBar AddTIPBarPanel(Form form)
        {
            form.SuspendLayout();
            // The bar is sized to the whole form, and BringToFront puts it above the shortcut bar
            // so the menu is covered while the transfer runs.
            SolmeRaProgressBar ppBar = new SolmeRaProgressBar(form.Width, form.Height);
            form.Controls.Add(ppBar);
            ppBar.BringToFront();
            form.ResumeLayout(false);
            form.Update();
            return ppBar;
        }

        private void Form_Sync_Closing(object sender, CancelEventArgs e)
        {
            this.m_db.CloseConnection();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds both groups, and HideItems removes the export group straight after. Shortcuts use
        /// image indexes 0 and 2 out of the four loaded images.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form_Sync));
            Group group = new Group();
            Shortcut shortcut = new Shortcut();
            Shortcut shortcut2 = new Shortcut();
            Group group2 = new Group();
            Shortcut shortcut3 = new Shortcut();
            this.m_Sync_imageList = new ImageList();
            this.m_shortCutBar_Sync = new OutlookShortcutBar();
            base.SuspendLayout();
            this.m_Sync_imageList.ImageSize = new Size(0x30, 0x30);
            this.m_Sync_imageList.Images.Clear();
            this.m_Sync_imageList.Images.Add((Image)resources.GetObject("resource"));
            this.m_Sync_imageList.Images.Add((Image)resources.GetObject("resource1"));
            this.m_Sync_imageList.Images.Add((Image)resources.GetObject("resource2"));
            this.m_Sync_imageList.Images.Add((Image)resources.GetObject("resource3"));
            this.m_shortCutBar_Sync.Dock = DockStyle.Fill;
            this.m_shortCutBar_Sync.GroupHeight = 0x23;
            group.GradientBackColor = new GradientColor(Color.White, Color.LightGray, FillDirection.Top);
            group.Name = "m_grp_Imp";
            group.SelShortcutsBackColor = Color.SandyBrown;
            shortcut.AutoTransparent = true;
            shortcut.ImageIndex = 0;
            shortcut.Name = "m_shortcut_Art";
            shortcut.Text = "Artigos";
            shortcut2.AutoTransparent = true;
            shortcut2.ImageIndex = 0;
            shortcut2.Name = "m_shortcut_Inv";
            shortcut2.Text = "Inventário";
            group.Shortcuts.Add(shortcut);
            group.Shortcuts.Add(shortcut2);
            group.ShortcutsBackColor = Color.LightGray;
            group.ShortcutsFont = new Font("Tahoma", 11F, FontStyle.Regular);
            group.ShortcutsImageList = this.m_Sync_imageList;
            group.ShortcutsWidth = 0x77;
            group.Text = "Importação";
            group.UseGradient = true;
            group2.GradientBackColor = new GradientColor(Color.White, Color.LightGray, FillDirection.Top);
            group2.Name = "m_grp_Exp";
            group2.SelShortcutsBackColor = Color.SandyBrown;
            shortcut3.AutoTransparent = true;
            shortcut3.ImageIndex = 2;
            shortcut3.Name = "m_shortcut_Docum";
            shortcut3.Text = "Documentos";
            group2.Shortcuts.Add(shortcut3);
            group2.ShortcutsBackColor = Color.LightGray;
            group2.ShortcutsFont = new Font("Tahoma", 11F, FontStyle.Regular);
            group2.ShortcutsImageList = this.m_Sync_imageList;
            group2.ShortcutsWidth = 0x77;
            group2.Text = "Exportação";
            group2.UseGradient = true;
            this.m_shortCutBar_Sync.Groups.Add(group);
            this.m_shortCutBar_Sync.Groups.Add(group2);
            this.m_shortCutBar_Sync.GroupsBackColor = SystemColors.Desktop;
            this.m_shortCutBar_Sync.GroupsFont = new Font("Tahoma", 11F, FontStyle.Bold);
            this.m_shortCutBar_Sync.GroupsForeColor = SystemColors.HighlightText;
            this.m_shortCutBar_Sync.Location = new Point(0, 0);
            this.m_shortCutBar_Sync.Name = "m_shortCutBar_Sync";
            this.m_shortCutBar_Sync.SelGroupsBackColor = Color.DarkOrange;
            this.m_shortCutBar_Sync.Size = new Size(240, 320);
            this.m_shortCutBar_Sync.TabIndex = 0;
            this.m_shortCutBar_Sync.Text = "m_outlookBar_Sync";
            this.m_shortCutBar_Sync.TouchScrolling = false;
            this.m_shortCutBar_Sync.TouchSensitivity = 0;
            this.m_shortCutBar_Sync.UseVistaStyle = true;
            this.m_shortCutBar_Sync.ShortcutEntered += new SelectedIndexChangedEventHandler(this.m_OSBar_Sync_ShortcutEntered);
            base.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            base.AutoScroll = true;
            this.BackColor = Color.White;
            base.ClientSize = new Size(240, 320);
            base.ControlBox = false;
            base.Controls.Add(this.m_shortCutBar_Sync);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Location = new Point(0, 0);
            base.MinimizeBox = false;
            base.Name = "Form_Sync";
            this.Text = "Sincronização";
            base.WindowState = FormWindowState.Maximized;
            base.Load += new EventHandler(this.Form_Sync_Load);
            base.Closing += new CancelEventHandler(this.Form_Sync_Closing);
            base.ResumeLayout(false);
        }
    }
}
