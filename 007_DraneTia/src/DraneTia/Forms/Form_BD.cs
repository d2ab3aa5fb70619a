/*
 * Manages the local SQL Server CE database from a shortcut bar: one group creates, destroys or
 * inspects the database, and the other empties single tables. Load opens the database quietly, and
 * each table-clearing shortcut calls InitDB again before acting. InitDB checks the registry path,
 * builds one shared BD_Base on first use and opens its connection. Each clear method asks for
 * confirmation, builds a DELETE statement and passes it to DeleteTable, which runs it and reports
 * the row count or the error. Closing disposes the shared BD_Base.
 */
using System;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Data.SqlServerCe;
using Resco.Controls.OutlookControls;
// TI
using TI_PDA;
using TI_PDA.Msg;
using TI_PDA.Util;
using TI_PDA.BD;
using TI_PDA.BD.TBL;

namespace DraneTia.Forms
{
    public partial class Form_BD : QUAVADEX.Forms.Form_Base
    {
        /// <summary>
        /// Shared database object, built on first use by InitDB or CreateDB and disposed and reset
        /// to null by OnClosing; a later InitDB then builds a new one.
        /// </summary>
        BD_Base m_db = null;

        public Form_BD() : base("Gestão B.D.") {
            InitializeComponent();
            // InitComponent must follow InitializeComponent, since it passes m_SCutBar_BD to
            // SetChildIndex and that bar only exists afterwards.
            InitComponent();
        }

        private void InitComponent()
        {
            HideTBarWinMenuBottomKBIcon();
            HideTBarWinMenuBottomLeftIcon();
            /* OutlookShortCutBar aparenta ser do tipo Control, logo pode ter problemas se estiver a ser "engolido" 
             * pelos ToolBars.Visível em 320x320 e 640x480.Forçar posição para resolver */
            SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_SCutBar_BD });
            m_SCutBar_BD.SelectedIndex = 0;
        }

        // Inicio ecrã
        private void Form_BD_Load(object sender, EventArgs e) {
            // Passing false suppresses the missing-database message at startup, but a missing
            // registry path still shows a message and closes the form.
            InitDB(false);
        }

        /// <summary>
        /// Returns true only when the registry path is set, the database file exists and the
        /// connection has been opened. m_db is built from the path once and reused on later calls,
        /// even when the file did not exist at that time.
        /// </summary>
        private bool InitDB(bool showmsg) {
            string strPathDB = PDARegistry.DBPathFull;
            // ErrMsg
            if (strPathDB == null) {
                // A null path is treated as a failed registry read and shown as an error; an empty
                // path below only raises a warning, but both close the form.
                MsgBox.Err(PDARegistry.ErrMsg);
                this.Close();
                return false;
            }
            // DBPath
            if (strPathDB == "") {
                MsgBox.Warning(PDARegistry.ErrMsg);
                this.Close();
                return false;
            }
            if (m_db == null) {
                m_db = new BD_Base( strPathDB );
            }
            if (m_db.Exists()) {
                m_db.OpenConnection();
                return true;
            }
            // mensagem "BD inexistente!."
            if (showmsg) MsgBox.Err("B.D. inexistente!.");
            // With showmsg false, the caller gets false without any message.
            return false;
        }

        // Eventos Controlos

        private void m_OSBar_BD_ShortcutEntered(object sender, SelectedIndexChangedEventArgs e) {
            // A value of -1 in either index means no specific shortcut was entered, so nothing
            // happens.
            if ((e.GroupIndex == -1) || (e.ShortcutIndex == -1)) return;

            // The action is chosen by the shortcut's designer Name, not its display text, so
            // renaming a shortcut in the designer stops its case here from matching.
            Resco.Controls.OutlookControls.Shortcut shortcut = m_SCutBar_BD.Groups[e.GroupIndex].Shortcuts[e.ShortcutIndex];
            string nameEvent = shortcut.Name;

            // Grupo shortcut
            switch (m_SCutBar_BD.Groups[e.GroupIndex].Name) {
                // gestão
                case "m_grp_gest":
                    // Create and destroy run without InitDB, because the database may not exist
                    // yet; Info needs an open connection and stops if InitDB fails.
                    switch (nameEvent) {
                        // Criar
                        case "m_shortcut_Criar":
                            CreateDB();
                            break;
                        // Destruir
                        case "m_shortcut_Destruir":
                            DeleteDB();
                            break;
                        // Informação
                        case "m_shortcut_Info":
                            if (!InitDB(true)) break;
                            // The dialog works on the same m_db as this form and is disposed on
                            // return, while m_db stays open.
                            using (Form_InfoDB frm = new Form_InfoDB(m_db)) {
                                frm.ShowDialog();
                            }
                            break;
                    }
                    break;
                    
                // limpar tabelas
                case "m_grp_Limp":
                    // Every clear action first calls InitDB with messages on, so an absent
                    // database is reported instead of the DELETE being run.
                    switch (nameEvent) {
                        case "m_shortcut_MatDscnt":
                            if (!InitDB(true)) break;
                            DeleteMatDscnt();
                            break;
                        case "m_shortcut_NegccArtCli":
                            if (!InitDB(true)) break;
                            DeleteNegccArtCli();
                            break;
                        case "m_shortcut_CC":
                            if (!InitDB(true)) break;
                            DeleteCCorrente();
                            break;
                        case "m_shortcut_ArtGroup":
                            if (!InitDB(true)) break;
                            DeleteArtGroup();
                            break;
                        case "m_shortcut_RemoteQry":
                            if (!InitDB(true)) break;
                            DeleteRemoteQry();
                            break;
                        case "m_shortcut_SituacaoCli":
                            if (!InitDB(true)) break;
                            DeleteSituacaoCli();
                            break;
                        case "m_shortcut_AltAddrssCli":
                            if (!InitDB(true)) break;
                            DeleteAltAddrssCli();
                            break;
                        case "m_shortcut_CDU":
                            if (!InitDB(true)) break;
                            DeleteCDU();
                            break;
                        case "m_shortcut_CLista":
                            if (!InitDB(true)) break;
                            DeleteCLista();
                            break;
                        case "m_shortcut_MPagamento":
                            if (!InitDB(true)) break;
                            DeleteMPagamento();
                            break;
                        case "m_shortcut_CPagamento":
                            if (!InitDB(true)) break;
                            DeleteCPagamento();
                            break;
                        case "m_shortcut_MExpedicao":
                            if (!InitDB(true)) break;
                            DeleteMExpedicao();
                            break;
                        case "m_shortcut_Terceiros":
                            if (!InitDB(true)) break;
                            DeleteTerceiros();
                            break;
                        case "m_shortcut_Artigos":
                            if (!InitDB(true)) break;
                            DeleteArtigos();
                            break;
                    }
                    break;
            }
        }



        private void DeleteArtigos() {
            if (!MsgBox.YesAnswer_Critical("Eliminar os registos dos artigos?")) return;
            // A second confirmation is asked here, as for third parties and the current account,
            // because the user is warned the delete can leave the database inconsistent.
            if (!MsgBox.YesAnswer_Critical("Esta operação pode causar inconsistência na base de dados." +
                                            "Continuar?")) return;
            // Keeps only articles used by a document line whose header has Deleted other than 1,
            // and removes every other TBL_Art row. After substitution it reads: DELETE FROM
            // TBL_Art WHERE AI_Art NOT IN (SELECT DISTINCT(L.AI_Art) FROM TBL_DocLan L INNER JOIN
            // TBL_DocFch D ON L.AI_Doc=D.AI_Doc WHERE D.Deleted<>1).
            string strCmd =
                String.Format(
                    "DELETE FROM {0} WHERE {1} NOT IN \r\n" +
                    "(SELECT DISTINCT(L.{1}) FROM {2} L " +
                        "INNER JOIN {3} D " +
                        "ON L.{4}=D.{4} " +
                        "WHERE D.{5}<>{6});",
                    "TBL_Art", "AI_Art",
                    "TBL_DocLan", "TBL_DocFch", "AI_Doc",
                    "Deleted", (short)1
                );
            DeleteTable(strCmd);
        }

        private void DeleteTerceiros() {
            if (!MsgBox.YesAnswer_Critical("Eliminar os registos dos terceiros?")) return;
            if (!MsgBox.YesAnswer_Critical("Esta operação pode causar inconsistência na base de dados." +
                                            "Continuar?")) return;
            // With no WHERE clause, every row of TBL_Terc is removed.
            string strCmd = String.Format(
                "DELETE FROM {0};",
                "TBL_Terc"
                );
            DeleteTable(strCmd);
        }

        private void DeleteMExpedicao() {
            if (!MsgBox.YesAnswer_Critical("Eliminar os registos de modos de expedição?")) return;
            // The lookup-table clears from here down ask for one confirmation only and delete
            // every row of their table.
            string strCmd = String.Format(
                "DELETE FROM {0};",
                "TBL_MExp"
                );
            DeleteTable(strCmd);
        }

        private void DeleteCPagamento() {
            if (!MsgBox.YesAnswer_Critical("Eliminar os registos de condições de pagamento?")) return;
            string strCmd = String.Format(
                "DELETE FROM {0};",
                "TBL_CPag"
                );
            DeleteTable(strCmd);
        }
        
        private void DeleteMPagamento() {
            if (!MsgBox.YesAnswer_Critical("Eliminar os registos de meios de pagamento?")) return;
            string strCmd = String.Format(
                "DELETE FROM {0};",
                "TBL_MPag"
                );
            DeleteTable(strCmd);
        }

        private void DeleteCLista() {
            if (!MsgBox.YesAnswer_Critical("Eliminar os registos de campo tipo lista?")) return;
            string strCmd = String.Format(
                "DELETE FROM {0};",
                "TBL_EnumDiversos"
                );
            DeleteTable( strCmd );
        }

        private void DeleteCDU() {
            if (!MsgBox.YesAnswer_Critical("Eliminar os registos de CDU?")) return;
            string strCmd = String.Format(
                "DELETE FROM {0};",
                "TBL_CDU"
                );
            DeleteTable( strCmd );
        }

        private void DeleteAltAddrssCli() {
            if (!MsgBox.YesAnswer_Critical("Eliminar os registos de moradas alternativas dos clientes?")) return;
            string strCmd = String.Format(
                "DELETE FROM {0};",
                "TBL_TercMoradasAlt"
                );
            DeleteTable( strCmd );
        }

        private void DeleteSituacaoCli() {
            if (!MsgBox.YesAnswer_Critical("Eliminar os registos da situação de clientes?")) return;
            string strCmd = String.Format(
                "DELETE FROM {0};",
                "TBL_TipoSituacao"
                );
            DeleteTable(strCmd);
        }

        private void DeleteArtGroup() {
            if (!MsgBox.YesAnswer_Critical("Eliminar os registos de grupos dos artigos?")) return;
            string strCmd = String.Format(
                "DELETE FROM {0};",
                "TBL_ArtGroup"
                );
            DeleteTable(strCmd);
        }

        private void DeleteRemoteQry() {
            if (!MsgBox.YesAnswer_Critical("Eliminar os registos das consultas online?")) return;
            string strCmd = String.Format(
                "DELETE FROM {0};",
                "TBL_RemoteQry"
                );
            DeleteTable(strCmd);
        }

        /// <summary>
        /// Runs the statement on the open m_db, so callers must have had InitDB succeed first. The
        /// return value is read as a row count: 0 gives a nothing-to-delete notice, and a negative
        /// value counts as failure and shows m_db.ErrMsg. A positive count such as 12 shows "12"
        /// registos eliminados.
        /// </summary>
        private void DeleteTable(string qry) {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            int nret = m_db.ExecNonQuery(qry);
            // The wait cursor is reset before any message box is shown.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            if (nret == 0) {
                MsgBox.Info("Não existe registo para apagar.");
                return;
            }
            if (nret < 0) {
                MsgBox.Err(m_db.ErrMsg);
                return;
            }
            MsgBox.Info("\"" + nret + "\" registos eliminados.");
        }

        private void DeleteCCorrente() {
            if (!MsgBox.YesAnswer_Critical("Eliminar os registos da Conta Corrente?")) return;
            if (!MsgBox.YesAnswer_Critical("Esta operação pode causar inconsistência na base de dados." +
                                            "Continuar?")) return;
            string strCmd = String.Format(
                "DELETE FROM {0};",
                "TBL_CtaLan"
                );
            DeleteTable(strCmd);
        }

        private void DeleteMatDscnt() {
            if (!MsgBox.YesAnswer_Critical("Eliminar os registos da matriz de descontos?")) return;
            string strCmd = String.Format(
                "DELETE FROM {0};",
                "TBL_MatDscnt"
                );
            DeleteTable(strCmd);
        } // DeleteMatDscnt

        private void DeleteNegccArtCli() {
            if (!MsgBox.YesAnswer_Critical("Eliminar os registos da tabela de Negociações?")) return;
            string strCmd = String.Format(
                "DELETE FROM {0};",
                "TBL_Negociacoes"
                );
            DeleteTable(strCmd);
        } // DeleteNegccArtCli


        /// <summary>
        /// Builds m_db from the registry path if it is not set yet, then creates the database file
        /// and its tables through TBLFactory, with the table step run inside CursorState.
        /// </summary>
        private void CreateDB() {
            if (m_db == null) {
                m_db = new BD_Base(PDARegistry.DBPathFull);
            }
            if (m_db.CreateDB()) {
                // criar tabelas
                if (!CursorState(() => { return TBLFactory.Create(m_db); })) {
                    MsgBox.Err(m_db.ErrMsg);
                    return;
                }
                MsgBox.Info("B.D. criada com sucesso.");
                return;
            }
            // A failure to create the file is shown with Info rather than Err, using m_db.ErrMsg.
            MsgBox.Info(m_db.ErrMsg);
        }

        /// <summary>
        /// m_db is set here whenever the form got past Load, because InitDB builds it before it
        /// checks that the file exists.
        /// </summary>
        private void DeleteDB() {
            if (!MsgBox.YesAnswer_Critical("Tem a certeza que pretende eliminar a B.D. e perder todos os dados?")) return;
            // eliminar BD
            if (!CursorState(() => { return m_db.DeleteDB(); })) {
                MsgBox.Err(m_db.ErrMsg);
                return;
            }
            MsgBox.Info("B.D. eliminada com sucesso.");
        }

        // Fim ecrã
        private void Form_BD_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // The Closing event hands off to OnClosing, which releases the database.
            OnClosing();
        }

        /// <summary>
        /// Setting m_db to null after disposing makes repeated calls do nothing and lets a later
        /// InitDB build a fresh BD_Base.
        /// </summary>
        public void OnClosing() {
            // BD
            if (m_db != null) {
                m_db.Dispose();
                m_db = null;
            }
        }

    } // class Form_BD
} // namespace
