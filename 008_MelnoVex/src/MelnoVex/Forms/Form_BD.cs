/*
 * Runs database management from a shortcut bar: it creates, removes and describes the database,
 * and clears its article and inventory tables. The shared m_db helper gets its path at load. Each
 * action then opens a connection, does its work and closes it again. Helper calls return 0 for
 * success, and the handlers use that result to decide whether to carry on and whether to show a
 * confirmation.
 */
using System;
using System.Windows.Forms;

using Resco.Controls.OutlookControls;

using TI_PDA.Util;
using TI_PDA.MsgBox;
using TI_PDA.BD;

namespace MelnoVex.Forms
{
    /// <summary>
    /// Description résumée de Form_BD.
    /// </summary>
    /// 
    public partial class Form_BD : Form_Base
    {
        /// <summary>
        /// The one helper that every action uses. Its ConPath must be set in Form_BD_Load before
        /// any action can work.
        /// </summary>
        private BD.BDGest m_db = new BD.BDGest();

        //--------------------------------------------------------------------------
        public Form_BD() : base("Gestão B.D.")
        {
            InitializeComponent();
            InitItems();
        }

        //--------------------------------------------------------------------------
        private void InitItems()
        {
            // Each SetChildIndex(x, 0) moves x to the front, so after these three calls the order
            // is: shortcut bar at 0, bottom menu at 1, top menu at 2. WinForms docks higher
            // indexes first, so the fill-docked bar is laid out after both menu bars and gets the
            // space they leave.
            Controls.SetChildIndex(m_tBarWinMenuTop, 0);
            Controls.SetChildIndex(this.m_tBarWinMenuBottom, 0);
            Controls.SetChildIndex(this.m_shortCutBar_BD, 0);
        }

        //--------------------------------------------------------------------------
        private void Form_BD_Load(object sender, EventArgs e)
        {
            //
            // acerta caminho da bd
            //
            if (string.IsNullOrEmpty(m_db.ConPath = PDARegistry.GetFullDBPath()))
            {
                // With no path, no action can reach the database, so the form closes at once.
                ShowMsgBox.ShowErr("Configure a directoria da B.D.");
                this.Close();
                return;
            }

            // Selects the last group: with the two groups built in InitializeComponent, Count - 1
            // = 1, which is "Limpar Tabelas".
            m_shortCutBar_BD.SelectedIndex = m_shortCutBar_BD.Groups.Count - 1;
        }

        //--------------------------------------------------------------------------
        private void m_OSBar_BD_ShortcutEntered(object sender, SelectedIndexChangedEventArgs e)
        {
            // Groups and shortcuts are matched by the Name strings set in InitializeComponent.
            // Renaming one in the designer makes its click do nothing here, with no error.
            Resco.Controls.OutlookControls.Shortcut shCut = m_shortCutBar_BD.Groups[e.GroupIndex].Shortcuts[e.ShortcutIndex];
            string name = shCut.Name;

            switch (m_shortCutBar_BD.Groups[e.GroupIndex].Name)
            {
                //-------------------------------------------------
                // Gestão BD
                //
                case "m_grp_gest":
                    switch (name)
                    {

                        //-------------------------------------------------
                        // Cria B.D. no cartão
                        //
                        case "m_shortcut_Criar":

                            if (CreateDB() == 0)
                                ShowMsgBox.Show("B.D. criada");

                            return;

                        //-------------------------------------------------
                        // Destroi B.D. do cartão
                        //
                        case "m_shortcut_Destruir":

                            if (RemoveDB() == 0)
                                ShowMsgBox.Show("B.D. removida");

                            return;

                        //-------------------------------------------------
                        //Ver informaçao sobre a BD
                        //
                        case "m_shortcut_Info":

                            // The info dialog is shown only if both the check and the connection
                            // return 0. Otherwise nothing is shown.
                            if (BDGestBase.CheckDB(true) == 0 &&
                                m_db.OpenConnection() == 0)
                            {
                                using (Form_InfoDB inf = new Form_InfoDB(m_db))
                                {
                                    inf.ShowDialog();
                                    // Blocks until pending finalizers have run, before the dialog
                                    // is disposed and the connection is closed.
                                    GC.WaitForPendingFinalizers();  // Aguarda a limpeza.
                                }

                                m_db.CloseConnection();
                            }

                            return;
                    }
                    // Reached only when the shortcut name matches no case in the group.
                    break;

                //-------------------------------------------------
                // Limpar bases de dados
                //
                case "m_grp_Limp":

                    if (BDGestBase.CheckDB(true) == 0)
                    { 
                        // Only -1 counts as a failed connection here. Returning at this point
                        // skips CloseConnection, because no connection was opened.
                        if (m_db.OpenConnection() == -1)
                        {
                            ShowMsgBox.Show("Erro ao conectar a B.D");
                            return;
                        }

                        // Every case ends with break rather than return, so CloseConnection below
                        // runs after each outcome, refusals included.
                        switch (name)
                        {
                            //---------------------------
                            // Apagar TABELA ARTIGOS
                            //
                            case "m_shcut_Artigos":

                                //
                                // verificar se existe artigo
                                //
                                if (!m_db.ExisteCodigoSKU())
                                {
                                    ShowMsgBox.Show("Não existe artigo.");
                                    break;
                                }

                                //
                                // verificar se existe inventário
                                //
                                if (m_db.ExisteInventario())
                                {
                                    // Articles cannot be cleared while any inventory exists. The
                                    // inventory has to be finished and removed first.
                                    ShowMsgBox.Show("Inventário existente!" +
                                        "Finalize e envie para o BelsaVia!");
                                    break;
                                }

                                //
                                // Confirmar opção
                                //
                                if (ShowMsgBox.ShowQuest("Tem a certeza que pretende limpar a tabela de " +
                                        "artigos?") != System.Windows.Forms.DialogResult.No)
                                {
                                    // Any answer other than No, not just Yes, goes on to clear the
                                    // table.
                                    if (m_db.CleanTable("TBL_Artigos") == 0)
                                        ShowMsgBox.Show("Artigos removidos.");
                                }
                                break;

                            //---------------------------
                            // Apagar TABELA INVENTARIO
                            //
                            case "m_shcut_Inv":

                                // The confirmation is asked only when there is an inventory to
                                // delete.
                                if (m_db.ExisteInventario())
                                {
                                    if (ShowMsgBox.ShowQuest("Tem a certeza que pretende limpar todos " +
                                            "inventários?") != System.Windows.Forms.DialogResult.No)
                                    {
                                        if (m_db.CleanTable("TBL_RecInv") == 0)
                                            ShowMsgBox.Show("Inventário(s) removido(s).");
                                    }
                                }
                                else
                                {
                                    ShowMsgBox.Show("Não existe inventário.");
                                }
                                break;
                        }

                        m_db.CloseConnection();
                    }
                    return;
            }
        }

        //--------------------------------------------------------------------------
        private int CreateDB()
        {
            // ret keeps the code from the first step that fails, and later steps are skipped. For
            // example: CreateDB 0, OpenConnection -1 means BuildTables is skipped, the new
            // database is removed, and -1 is returned.
            int ret = -1;

            ret = m_db.CreateDB();
            if (ret == 0)
            {
                ret = m_db.OpenConnection();
                if (ret == 0)
                {
                    ret = m_db.BuildTables();
                }

                // Removes a database that was created but could not be opened or filled with
                // tables, so no half-built file is left. The result of the removal is not
                // returned.
                if (ret != 0)
                {
                    // apaga base de dados 
                    m_db.RemoveDB();
                }
            }

            return ret;
        }

        //--------------------------------------------------------------------------
        private int RemoveDB()
        {
            // Stays -1 when the check fails or the user answers anything but Yes, so the caller
            // shows no "removed" message.
            int ret = -1;

            if (BDGestBase.CheckDB(true) == 0)
            {
                if (ShowMsgBox.ShowQuest("Apagar a B.D.? ") == System.Windows.Forms.DialogResult.Yes)
                {
                    ret = m_db.RemoveDB();
                }
            }

            return ret;
        }

        /// <summary>
        /// Closes any connection still open when the form closes, such as the one CreateDB leaves
        /// open after it succeeds.
        /// </summary>
        private void Form_BD_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            m_db.CloseConnection();
        }
    }
}
