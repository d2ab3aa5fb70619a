/*
 * Builds a shortcut bar that sorts document-type records from the database into five fixed groups
 * and opens a modal document list for the chosen type. Init adds the groups in GroupIdx order and
 * then calls ReloadShortCuts, which clears the groups and refills them from a CTipoDoc cursor. It
 * then shows only the groups that have shortcuts and selects one of them. When a shortcut is
 * entered, the handler treats that shortcut's Name as a document type code, looks up its TpDocRec
 * on a new connection and shows Form_DocList. Both paths check the database first and report
 * problems through MsgBox.Err.
 */
using RALTAREL.BD;
using RALTAREL.Docum;
using RALTAREL.BD.TBL;
using RALTAREL.Msg;
using RALTAREL.Util;
using QUAVADEX.Util.DB;
using Resco.Controls.OutlookControls;

namespace QUAVADEX.Ctrl
{
    /// <summary>
    /// Shortcut bar listing the document types by group
    /// </summary>
    public class CtrlSCutBarDocumentos : QUAVADEX.Ctrl.CtrlSCutBar
    {
        /// <summary>
        /// Indexes for the group
        /// </summary>
        public enum GroupIdx
        {
            /// <summary>
            /// These values are used directly as indexes into m_SCutBar.Groups, so they must match
            /// the order of the AddGroup calls in Init; reordering or adding a group means changing
            /// both places.
            /// </summary>
            E = 0,
            S = 1,
            V = 2,
            F = 3,
            C = 4
        }

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        }
        #endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="CtrlSCutBarDocumentos"/> class.
        /// </summary>
        public CtrlSCutBarDocumentos()
        {
            InitializeComponent();
            // The handler is attached once, in the constructor, so it serves every shortcut that
            // later reloads add.
            m_SCutBar.ShortcutEntered += new Resco.Controls.OutlookControls.SelectedIndexChangedEventHandler(m_SCutBar_ShortcutEntered);
        }
        /// <summary>
        /// Handles the ShortcutEntered event of the m_SCutBar control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Resco.Controls.OutlookControls.SelectedIndexChangedEventArgs"/> instance containing the event data.</param>
        private void m_SCutBar_ShortcutEntered(object sender, SelectedIndexChangedEventArgs e)
        {
            try
            {
                // The database check runs before the index check, so a missing database is
                // reported even when no valid shortcut was hit.
                if (!DatabaseUtil.ChkeckDataBase())
                {
                    MsgBox.Err(DatabaseUtil.ErrMsg);
                    return;
                }
                // A negative index means no group or shortcut was entered, so nothing is done.
                if (e.GroupIndex < 0 || e.ShortcutIndex < 0)
                    return;

                string tpDocEx = this.m_SCutBar.Groups[e.GroupIndex].Shortcuts[e.ShortcutIndex].Name;
                // Each click opens its own connection rather than using the db given to Init. The
                // connection stays open while the dialog runs, because Form_DocList receives it,
                // and the using block closes it after the dialog is dismissed.
                using (DBObj db = new DBObj(PDARegistry.DBPathFull))
                {
                    db.OpenConnection();

                    TpDocRec rec = new DocUtil().GetTipoDocumento(tpDocEx, db);
                    // If no record matches the code, the click silently does nothing.
                    if (rec != null)
                    {
                        using (QUAVADEX.Forms.Form_DocList f = new QUAVADEX.Forms.Form_DocList(db, rec))
                        {
                            f.ShowDialog();
                        }
                    }
                }//using db

            }
            catch (System.Exception ex)
            {
                // Any exception from the lookup or the dialog is shown as a message instead of
                // escaping the event handler.
                MsgBox.Err(ex.Message);
            }
        }//m_SCutBar_ShortcutEntered
        /// <summary>
        /// Inits the specified db.
        /// </summary>
        /// <param name="db">The db.</param>
        /// <param name="usr">The usr.</param>
        public override void Init(DBObj db, UserRec usr)
        {
            base.Init(db, usr);

            SetDefaultGroupHeight();

            // The order of these calls fixes the group indexes 0 to 4 that GroupIdx and
            // ReloadShortCuts rely on.
            AddGroup("m_grp_E", "Entradas", m_ImgList_48x48, true);
            AddGroup("m_grp_S", "Saídas", m_ImgList_48x48, true);
            AddGroup("m_grp_V", "Vendas", m_ImgList_48x48, true);
            AddGroup("m_grp_F", "Encomendas Fornecedores", m_ImgList_48x48, true);
            AddGroup("m_grp_C", "Encomendas Clientes", m_ImgList_48x48, true);
            // The shortcuts are loaded last, because ReloadShortCuts indexes the five groups and
            // needs them to exist.
            ReloadShortCuts();
        }//
        /// <summary>
        /// Reloads the short cuts.
        /// </summary>
        public void ReloadShortCuts()
        {
            // Every group is hidden first, so that after the refill only groups that received at
            // least one shortcut become visible again.
            this.m_SCutBar.Groups[(int)GroupIdx.E].Visible = false;
            this.m_SCutBar.Groups[(int)GroupIdx.S].Visible = false;
            this.m_SCutBar.Groups[(int)GroupIdx.V].Visible = false;
            this.m_SCutBar.Groups[(int)GroupIdx.F].Visible = false;
            this.m_SCutBar.Groups[(int)GroupIdx.C].Visible = false;

            // Index 2 is the V group. It stays selected if the database check below fails or if no
            // group ends up visible.
            this.m_SCutBar.SelectedIndex = 2;


            this.m_SCutBar.Groups[(int)GroupIdx.E].Shortcuts.Clear();
            this.m_SCutBar.Groups[(int)GroupIdx.S].Shortcuts.Clear();
            this.m_SCutBar.Groups[(int)GroupIdx.V].Shortcuts.Clear();
            this.m_SCutBar.Groups[(int)GroupIdx.F].Shortcuts.Clear();
            this.m_SCutBar.Groups[(int)GroupIdx.C].Shortcuts.Clear();
            // This check runs after the clearing, so on failure the bar is left with empty, hidden
            // groups.
            if (!DatabaseUtil.ChkeckDataBase())
            {
                MsgBox.Err(DatabaseUtil.ErrMsg);
                return;
            }

            using (DBObj db = new DBObj(PDARegistry.DBPathFull))
            {
                db.OpenConnection();

                #region TipoDoc
                using (CTipoDoc ctTipoDoc = new CTipoDoc(db))
                {
                    string tipoDoc = null;
                    int grpId = -1;
                    //---
                    for (bool next = ctTipoDoc.Read(); next; next = ctTipoDoc.Next())
                    {
                        tipoDoc = ctTipoDoc.Record.TpDocEx;
                        // The group is reset for each record, and the checks below are not
                        // exclusive, so when several match, the last one wins in the order E, S,
                        // V, F, C. For example, a type for which both IsDocSaida and IsDocVenda
                        // are true lands in V. A type that matches none keeps -1 and gets no
                        // shortcut.
                        grpId = -1;
                        //---
                        if (ctTipoDoc.Record.IsDocEntrada())
                        {
                            grpId = (int)GroupIdx.E;
                        }
                        if (ctTipoDoc.Record.IsDocSaida())
                        {
                            grpId = (int)GroupIdx.S;
                        }
                        if (ctTipoDoc.Record.IsDocVenda())
                        {
                            grpId = (int)GroupIdx.V;
                        }
                        if (ctTipoDoc.Record.IsDocEncForn())
                        {
                            grpId = (int)GroupIdx.F;
                        }
                        if (ctTipoDoc.Record.IsDocEncCli())
                        {
                            grpId = (int)GroupIdx.C;
                        }
                        // The shortcut text joins the code and the description, so code X with
                        // description Y shows as "X - Y", while the code alone is what the
                        // ShortcutEntered handler later reads from Name.
                        if (grpId >= 0)
                            AddShortCut(grpId, tipoDoc, tipoDoc + " - " + ctTipoDoc.Record.Design, 4, true);
                    }
                    //--
                    if (this.m_SCutBar.Groups[(int)GroupIdx.E].Shortcuts.Count > 0)
                        this.m_SCutBar.Groups[(int)GroupIdx.E].Visible = true;
                    if (this.m_SCutBar.Groups[(int)GroupIdx.S].Shortcuts.Count > 0)
                        this.m_SCutBar.Groups[(int)GroupIdx.S].Visible = true;
                    if (this.m_SCutBar.Groups[(int)GroupIdx.V].Shortcuts.Count > 0)
                        this.m_SCutBar.Groups[(int)GroupIdx.V].Visible = true;
                    if (this.m_SCutBar.Groups[(int)GroupIdx.F].Shortcuts.Count > 0)
                        this.m_SCutBar.Groups[(int)GroupIdx.F].Visible = true;
                    if (this.m_SCutBar.Groups[(int)GroupIdx.C].Shortcuts.Count > 0)
                        this.m_SCutBar.Groups[(int)GroupIdx.C].Visible = true;

                    // The first visible group is selected, in the order V, E, F, S, C. If none is
                    // visible, the earlier selection of index 2 remains.
                    if (this.m_SCutBar.Groups[(int)GroupIdx.V].Visible == true)
                        this.m_SCutBar.SelectedIndex = (int)GroupIdx.V;
                    else
                        if (this.m_SCutBar.Groups[(int)GroupIdx.E].Visible == true)
                            this.m_SCutBar.SelectedIndex = (int)GroupIdx.E;
                        else
                            if (this.m_SCutBar.Groups[(int)GroupIdx.F].Visible == true)
                                this.m_SCutBar.SelectedIndex = (int)GroupIdx.F;
                            else
                                if (this.m_SCutBar.Groups[(int)GroupIdx.S].Visible == true)
                                    this.m_SCutBar.SelectedIndex = (int)GroupIdx.S;
                                else
                                    if (this.m_SCutBar.Groups[(int)GroupIdx.C].Visible == true)
                                        this.m_SCutBar.SelectedIndex = (int)GroupIdx.C;
                }
                #endregion TipoDoc
            }//using

        }//
    }//class CtrlSCutBarDocumentos
}//ns
