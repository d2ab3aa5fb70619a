/*
 * Builds the start screen in code. It has a black title bar with a close item and a bottom-docked
 * tab control whose three pages hold buttons that each open another screen as a modal dialog. On
 * load it checks the database and, if it opens, brings its table version up to date; if that
 * update fails, it closes the screen. OpenForm picks the screen from the form name bound to each
 * button. Only the database-dependent screens are gated on CheckDB(true).
 */
using System;
using Resco.Controls.CommonControls;
using Resco.Controls.OutlookControls;
using TI_PDA.BD;
using TI_PDA.MsgBox;
using TI_PDA.Util;

namespace MelnoVex.Forms
{
    /// <summary>
    /// Janela inicial do Inventário: separadores Inventário, Artigos e Utilitários.
    /// </summary>
    public class Form_Inicial : System.Windows.Forms.Form
    {
        private ToolbarControl m_tBarWinMenuTop;
        private TabControl m_tabPrincipal;

        public Form_Inicial()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The tab control is added before the top toolbar, so the toolbar is docked first and the
        /// Fill tab control takes only the space below it.
        /// </summary>
        private void InitializeComponent()
        {
            ToolbarItem title = new ToolbarItem();
            title.Name = "m_tbItem_Title";
            title.Text = "Inventário - BelsaVia";
            title.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            title.ForeColor = System.Drawing.Color.White;
            title.BackColor = System.Drawing.Color.Black;
            title.CustomSize = new System.Drawing.Size(210, 20);
            title.ItemSizeType = ToolbarItemSizeType.Custom;
            ToolbarItem close = new ToolbarItem();
            close.Name = "m_tbItem_Close";
            close.ToolbarItemBehavior = ToolbarItemBehaviorType.PushButton;

            m_tBarWinMenuTop = new ToolbarControl();
            m_tBarWinMenuTop.BackColor = System.Drawing.Color.Black;
            m_tBarWinMenuTop.Dock = System.Windows.Forms.DockStyle.Top;
            m_tBarWinMenuTop.Size = new System.Drawing.Size(240, 29);
            m_tBarWinMenuTop.Items.Add(title);
            m_tBarWinMenuTop.Items.Add(close);
            m_tBarWinMenuTop.SelectedIndex = -1;
            m_tBarWinMenuTop.ItemEntered += new EventHandler(m_tBarWinMenuTop_ItemEntered);

            m_tabPrincipal = new TabControl();
            m_tabPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tabPrincipal.DockType = TabsDockType.Bottom;
            m_tabPrincipal.TabPages.Add(NewTab("Inventário", NewButton("Inventários", "Form_ListaInventarios")));
            m_tabPrincipal.TabPages.Add(NewTab("Artigos", NewButton("Artigos", "Form_Artigos")));
            m_tabPrincipal.TabPages.Add(NewTab("Utilitários", NewButton("BD", "Form_BD"), NewButton("Sincronização", "Form_Sync"), NewButton("Configuração", "Form_Config")));
            m_tabPrincipal.SelectedIndex = 0;

            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(m_tabPrincipal);
            this.Controls.Add(m_tBarWinMenuTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form_Inicial";
            this.Text = "BelsaVia";
            this.Load += new EventHandler(Form_Inicial_Load);
        }

        private static TabPage NewTab(string text, params ImageButton[] btns)
        {
            TabPage page = new TabPage();
            page.BackColor = System.Drawing.Color.LightGray;
            page.Name = text;
            page.TabItem.Text = text;
            // Position from index: i=0 gives (3,6), i=1 gives (121,6), i=2 gives (3,82), one
            // 76-pixel row down per pair.
            for (int i = 0; i < btns.Length; i++)
            {
                // Dois botões por linha, como na Recolha.
                btns[i].Location = new System.Drawing.Point(3 + (i % 2) * 118, 6 + (i / 2) * 76);
                page.Controls.Add(btns[i]);
            }
            return page;
        }

        private ImageButton NewButton(string text, string form)
        {
            ImageButton btn = new ImageButton();
            btn.Name = "m_iBtn_" + form;
            btn.TextDefault = text;
            btn.Size = new System.Drawing.Size(115, 70);
            // The anonymous delegate captures this call's form argument, so each button passes its
            // own screen name to OpenForm.
            btn.Click += delegate { OpenForm(form); };
            return btn;
        }

        private void Form_Inicial_Load(object sender, EventArgs e)
        {
            // A actualização das tabelas só corre quando a BD existe e abre.
            if (BDGestBase.CheckDB(false) == 0)
            {
                CtrlDbVersion ctrlDb = new CtrlDbVersion(PDARegistry.GetFullDBPath());
                // On failure it shows the error, closes the screen and returns before the close
                // button is redrawn.
                if (!ctrlDb.CheckAndUpdateDatabase())
                {
                    ShowMsgBox.ShowErr("Erro ao atualizar a versão das tabelas.");
                    this.Close();
                    return;
                }
            }
            PDAToolBar.ReDrawFormCloseBtn(this.m_tBarWinMenuTop, 0, Width);
        }

        /// <summary>
        /// Config e BD abrem sempre; os outros ecrãs só quando CheckDB(true) devolve 0.
        /// </summary>
        private void OpenForm(string form)
        {
            // frm stays null when CheckDB(true) is non-zero or the name matches no case, and the
            // method then returns without showing anything.
            System.Windows.Forms.Form frm = null;
            if (form == "Form_Config")
                frm = new Form_Config();
            else if (form == "Form_BD")
                frm = new Form_BD();
            else if (BDGestBase.CheckDB(true) == 0)
            {
                switch (form)
                {
                    case "Form_ListaInventarios":
                        frm = new Form_ListaInventarios();
                        break;
                    case "Form_Artigos":
                        frm = new Form_Artigos(true, "Nome");
                        break;
                    case "Form_Sync":
                        frm = new Form_Sync();
                        break;
                }
            }
            if (frm == null)
                return;
            try
            {
                // ShowDialog blocks until the child screen closes; any exception escaping it is
                // shown as an error message instead of ending the application.
                frm.ShowDialog();
            }
            catch (Exception exp)
            {
                ShowMsgBox.ShowErr(exp.Message);
            }
        }

        private void m_tBarWinMenuTop_ItemEntered(object sender, EventArgs e)
        {
            // SelectedIndex > 0 excludes both -1 (nothing selected) and the title item at 0. Only
            // the item named m_tbItem_Close leads to the exit question.
            if (m_tBarWinMenuTop.SelectedIndex > 0 && m_tBarWinMenuTop.Items[m_tBarWinMenuTop.SelectedIndex].Name.Equals("m_tbItem_Close"))
            {
                if (ShowMsgBox.ShowQuest("Deseja sair da aplicação?") == System.Windows.Forms.DialogResult.Yes)
                    this.Close();
            }
        }
    }
}
