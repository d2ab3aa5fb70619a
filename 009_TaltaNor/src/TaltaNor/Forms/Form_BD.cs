/*
 * Database management screen: on load it reads the database path from the registry, and each
 * shortcut tapped in the bar is routed by its group and shortcut Name to create, remove or inspect
 * the database or to clear the articles table. One BDGest instance, m_db, is shared by every
 * action. Each action that needs the data opens the connection itself and closes it when done. The
 * form subscribes to the static orientation event in its constructor and unsubscribes on Closing,
 * so the close button is repositioned whenever the screen width changes.
 */
using System;
using System.Windows.Forms;
using Resco.Controls.CommonControls;
using TI_PDA;
using TI_PDA.BD;
using TaltaNor.BD;
using TI_PDA.Util;
using TI_PDA.MsgBox;
using Resco.Controls.OutlookControls;

namespace TaltaNor.Forms
{
    public partial class Form_BD : Form
    {
        /// <summary>
        /// instancia da BD
        /// </summary>
        BDGest m_db = new BDGest();
        public Form_BD()
        {
            this.InitializeComponent();
            Form_Inicial.EvtOrientationChanged += new EvtHandlerSimplyFuncion(Form_Inicial_EvtOrientationChanged);
            // Places the close button at the right edge for the starting width; the orientation
            // handler repeats this and returns 0.
            PDAToolBar.ReDrawFormCloseBtn(m_tBarWinMenuTop, 0, this.Width);
        }
        private int Form_Inicial_EvtOrientationChanged()
        {
            PDAToolBar.ReDrawFormCloseBtn(m_tBarWinMenuTop, 0, this.Width);
            return 0;
        }
        /// <summary>
        /// ao carregar o form
        /// </summary>
        private void Form_BD_Load(object sender, EventArgs e)
        {
            // ConPath is assigned even when the registry gives an empty path, and the form then
            // closes without showing the shortcuts.
            if (string.IsNullOrEmpty(m_db.ConPath = PDARegistry.GetFullDBPath()))
            {
                ShowMsgBox.ShowErr("Configure a directoria da B.D.");
                CloseThisForm();
                return;
            }

            // Opens the last group; with the two groups added in InitializeComponent this is index
            // 1, the table-cleaning group.
            m_shortCutBar_BD.SelectedIndex = m_shortCutBar_BD.Groups.Count - 1;
        }       
        /// <summary>
        /// ao entrar num item do Shortcut
        /// </summary>
        private void m_OSBar_BD_ShortcutEntered(object sender, Resco.Controls.OutlookControls.SelectedIndexChangedEventArgs e)
        {
            // Dispatch relies on the Name strings set in InitializeComponent, so renaming a group
            // or shortcut there makes the tap do nothing.
            switch (this.m_shortCutBar_BD.Groups[e.GroupIndex].Name)
            {
                case "m_grp_gest":
                    switch (this.m_shortCutBar_BD.Groups[e.GroupIndex].Shortcuts[e.ShortcutIndex].Name)
                    {
                        case "m_shortcut_Criar":
                            if (this.CreateDB() != 0)
                                break;
                            ShowMsgBox.Show("B.D. criada");
                            break;
                        case "m_shortcut_Destruir":
                            if (this.RemoveDB() != 0)
                                break;
                            ShowMsgBox.Show("B.D. removida");
                            break;
                        case "m_shortcut_Info":
                            // Info needs the database file to pass CheckDB and an open connection;
                            // the dialog shares m_db and the connection is closed after it
                            // returns.
                            if (BDGestBase.CheckDB(true) != 0 || m_db.OpenConnection() != 0)
                                break;
                            using (Form_InfoDB frm1 = new Form_InfoDB(m_db))
                            {
                                frm1.ShowDialog();
                            }
                            m_db.CloseConnection();
                            break;
                    }
                    break;
                case "m_grp_Limp":
                    if (BDGestBase.CheckDB(true) != 0)
                        break;
                    if (m_db.OpenConnection() == -1)
                        break;
                    // Clearing is refused while a collection is in progress.
                    if (m_db.ExisteRecolhaEV())
                    {
                        ShowMsgBox.Show("Recolha em curso!Não é possível limpar a tabela.");
                        break;
                    }
                    switch (this.m_shortCutBar_BD.Groups[e.GroupIndex].Shortcuts[e.ShortcutIndex].Name)
                    {
                        case "m_shcut_Artigos":
                            if (!m_db.ExisteCodigoSKU())
                            {
                                ShowMsgBox.Show("Não existe artigo.");
                                break;
                            }
                            if (ShowMsgBox.ShowQuest("Tem a certeza que pretende limpar a tabela de artigos?") == DialogResult.No)
                                break;
                            if (this.m_db.CleanTable("TBL_Artigos") != 0)
                                break;
                            ShowMsgBox.Show("Artigos removidos.");
                            break;
                    }
                    // Closes the connection opened above after the article-cleaning path,
                    // including when the user declines or nothing exists.
                    m_db.CloseConnection();
                    break;
            }
        }        
        /// <summary>
        /// Returns 0 on success. If the file was created but opening or building the tables fails,
        /// the new file is removed. For example, CreateDB 0 and OpenConnection -1 gives res -1, and
        /// the half-made database is deleted.
        /// </summary>
        private int CreateDB()
        {
            int res = -1;

            if ((res = m_db.CreateDB()) != 0)
                return res;
            
            if ((res = m_db.OpenConnection()) == 0)
                res = m_db.BuildTables();

            if (res != 0)
                m_db.RemoveDB();

            return res;
        }
        private int RemoveDB()
        {
            // Starts at -1 so that a failed CheckDB or a "No" answer suppresses the "removida"
            // message in the caller.
            int res = -1;

            if (BDGestBase.CheckDB(true) == 0 && ShowMsgBox.ShowQuest("Deseja apagar a BD? ") == DialogResult.Yes)
                res = m_db.RemoveDB();
           
            return res;
        }
        /// <summary>
        /// fechar o form
        /// </summary>
        private void CloseThisForm()
        {
            m_db.CloseConnection();
            this.Close();
        }
        private void m_tBarWinMenuTop_ItemEntered(object sender, EventArgs e)
        {
            // ItemEntered can fire with no selected item (the designer starts at -1), and indexing
            // Items with -1 would fail.
            if (m_tBarWinMenuTop.SelectedIndex < 0)
                return;

            switch (m_tBarWinMenuTop.Items[m_tBarWinMenuTop.SelectedIndex].Name)
            {
                case "m_tbItem_Close":
                    this.CloseThisForm();
                    break;
            }
        }
        private void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
                return;
            
            switch (m_tBarWinMenuBottom.Items[m_tBarWinMenuBottom.SelectedIndex].Name)
            {
                case "m_tBarItem_Back":
                    CloseThisForm();
                    break;
            }
        }
        private void Form_BD_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A new delegate for the same method and instance compares equal, so this removes the
            // subscription and the static event stops calling into a closed form.
            Form_Inicial.EvtOrientationChanged -= new EvtHandlerSimplyFuncion(Form_Inicial_EvtOrientationChanged);
        }
    }
}
