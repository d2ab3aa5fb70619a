/*
 * Shows a shortcut bar with one group of table shortcuts and, when a shortcut is entered, opens a
 * modal list form for the matching table. Init registers the group and five shortcuts, using
 * SCutIdxGroupT member names as shortcut names. The ShortcutEntered handler switches on those same
 * names to pick a table template and context. For a known name it checks the database, opens a
 * connection and shows Form_ListTableData until the user closes it.
 */
using System;
using RALTAREL.BD.TBL;
using QUAVADEX.Util.DB;
using RALTAREL.Util;
using QUAVADEX.Forms;
using Resco.Controls.OutlookControls;

namespace QUAVADEX.Ctrl 
{
    public class CtrlSCutBarTabelas : QUAVADEX.Ctrl.CtrlSCutBar 
    {
        /// <summary>
        /// T matches group index 0, the only group that Init adds and the only group the handler
        /// accepts.
        /// </summary>
        public enum GroupIdx {
            T = 0,          // Tables
        }

        /// <summary>
        /// Init turns these member names into shortcut names with ToString, and the handler
        /// compares the entered shortcut's Name against the same strings.
        /// </summary>
        public enum SCutIdxGroupT {
            MPag = 0,       // Payment reason
            CPag = 1,       // Payment condition
            MExp = 2,       // Expedition reason
            Documento = 3,  // Types of Documents
            MRegF = 4,      // Motive for Forced Regularization
            CCorrente = 5,  // Account
            CDU = 6,         // CDU
            CampoTipoLista = 7,         // CampoTipoLista
            User = 8,       // User
        }

        private System.ComponentModel.IContainer components;

        public CtrlSCutBarTabelas()
        {
            InitializeComponent();

            m_SCutBar.ShortcutEntered += new SelectedIndexChangedEventHandler(m_SCutBar_ShortcutEntered);
        }

        private void m_SCutBar_ShortcutEntered(System.Object sender, Resco.Controls.OutlookControls.SelectedIndexChangedEventArgs e)
        {
            // Negative indexes return early, so the collections below are never indexed with them.
            if ((e.GroupIndex < 0) || (e.ShortcutIndex < 0))
                return;

            // A failed database check shows DatabaseUtil.ErrMsg and opens nothing.
            if (!DatabaseUtil.ChkeckDataBase())
            {
                RALTAREL.Msg.MsgBox.Err(DatabaseUtil.ErrMsg);
                return;
            }

            GroupsCollection aGroups = m_SCutBar.Groups;
            ShortcutsCollection aShortcuts = aGroups[e.GroupIndex].Shortcuts;
            GroupBase aGroup = aGroups[e.GroupIndex];

            // temos de converter pois existem shorcuts com o mesmo nome em tabelas diferentes!

            CtrlAdvListTableData.TableTemplate aTable;
            Ctx aTableCtx;
                
            switch (e.GroupIndex)
            {
                case (int)GroupIdx.T:   // menu tabelas
                    // These defaults hold for every matched shortcut except Documento, which also
                    // adds the TblDefConfigured flag to the context.
                    aTable = CtrlAdvListTableData.TableTemplate.CPag;
                    aTableCtx = Ctx.Tbl;

                    // Matching is by name, not index: the shortcut added as
                    // SCutIdxGroupT.Documento.ToString() has the Name "Documento" and opens the
                    // DocTipo template.
                    switch (aShortcuts[e.ShortcutIndex].Name)
                    {
                        case ("MPag"):
                            aTable = CtrlAdvListTableData.TableTemplate.MPag;
                            break;
                        case ("CPag"):
                            aTable = CtrlAdvListTableData.TableTemplate.CPag;
                            break;
                        case ("MExp"):
                            aTable = CtrlAdvListTableData.TableTemplate.MExp;
                            break;
                        case ("Documento"):
                            aTable = CtrlAdvListTableData.TableTemplate.DocTipo;
                            aTableCtx = Ctx.Tbl | Ctx.TblDefConfigured;
                            break;
                        case ("MRegF"):
                            aTable = CtrlAdvListTableData.TableTemplate.MRegF;
                            break;
                        // Any other name shows an error and returns before a connection is opened.
                        default:
                            RALTAREL.Msg.MsgBox.Err("Tabela não definida");
                            return;
                    }

                    // The connection is opened before the form is built because the form receives
                    // aDB; the using block disposes the database object after the form closes.
                    using (RALTAREL.BD.DBObj aDB = new RALTAREL.BD.DBObj(PDARegistry.DBPathFull))
                    {
                        aDB.OpenConnection();

                        using (var aForm = new Form_ListTableData(aDB, aTableCtx, aTable))
                        {
                            // ShowDialog blocks until the form closes, so the connection stays
                            // open for the form's whole lifetime.
                            aForm.ShowDialog();
                        }
                    }
                    break;
                default:
                    RALTAREL.Msg.MsgBox.Err("Grupo indefinido");
                    break;

            }
        }

        /// <summary>
        /// Inicializa a barra de acessos rapidos
        /// </summary>
        /// <param name="db">Objecto de Bases de dados</param>
        /// <param name="usr">Utilizador da Bases de dados</param>
        public override void Init(RALTAREL.BD.DBObj db, UserRec usr)
        {
            base.Init(db, usr);

            // The key "m_groupT" must match the group key passed to each AddShortCut call below.
            AddGroup("m_groupT", "", m_ImgList_48x48, true);    // Tables

            AddShortCut("m_groupT", SCutIdxGroupT.MPag.ToString(), "Modos de pagamento", 12, true);
            AddShortCut("m_groupT", SCutIdxGroupT.CPag.ToString(), "Condições de pagamento", 13, true);
            AddShortCut("m_groupT", SCutIdxGroupT.MExp.ToString(), "Modos de expedição", 14, true);
            AddShortCut("m_groupT", SCutIdxGroupT.Documento.ToString(), "Documentos", 6, true);
            // Documento and MRegF are both given the value 6 in this argument.
            AddShortCut("m_groupT", SCutIdxGroupT.MRegF.ToString(), "Mot. Regularização Forçada", 6, true);

            // Index 0 selects the tables group, the same index as GroupIdx.T.
            SelectedGroupIndex = 0;
        }

        protected override void Dispose(bool disposing) {
            // Only the components container is released here; the base class handles the rest of
            // disposal.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        }

    }


}
