/*
 * Fills the single group of the shortcut bar with one shortcut per record of TBL_TpDoc, then opens
 * a document header list for the type the user picks. CreteDocSCDocuments clears group 0 and
 * refills it. Unless expandido is true, it keeps only records whose IsNotFreqUsed() is false, and
 * it ends with a "more" or "less" toggle. The ShortcutEntered handler rebuilds the list when the
 * toggle is tapped. Otherwise it turns the shortcut's Name back into a type code and shows
 * Form_DocHdr_List modally with AiCli.
 */
using System;
using System.Windows.Forms;
using Resco.Controls.OutlookControls;
using Shortcut = Resco.Controls.OutlookControls.Shortcut;

namespace DraneTia.Ctrl
{
    public partial class CtrlStartDoc : UserControl
    {
        /// <summary>
        /// Zero means no client is set, and the handler then opens the list with Ctx.Sel instead of
        /// Ctx.Cli.
        /// </summary>
        private long m_aiCli = 0;

        public long AiCli
        {
            get { return m_aiCli; }
            set { m_aiCli = value; }
        }

        public CtrlStartDoc()
        {
            InitializeComponent();
        }

        public void CreteDocSCDocuments(bool expandido)
        {
            m_SCutBar_Doc.Groups[0].Visible = true;
            // Clearing first lets the toggle call this again and replace the list instead of
            // appending a second copy.
            m_SCutBar_Doc.Groups[0].Shortcuts.Clear();

            Shortcut scGrupo = null;

            m_SCutBar_Doc.SelectedIndex = 0;

            using (QUAVADEX.BD.BD_Base bd = new QUAVADEX.BD.BD_Base(QUAVADEX.Util.PDARegistry.DBPathFull))
            {
                bool encontrou = false;
                bd.OpenConnection();

                using (QUAVADEX.BD.TBL.DocTpDoc TBLTpDoc = new QUAVADEX.BD.TBL.DocTpDoc(bd))
                {
                    TBLTpDoc.Load(string.Format("SELECT * FROM {0} ORDER BY {1};",
                        "TBL_TpDoc",
                        "TpDoc"));

                    this.SuspendLayout();
                    m_SCutBar_Doc.SuspendLayout();
                    TI_PDA.BD.TBL.TBLTpDoc.Record rTpDoc = TBLTpDoc.First();
                    while (rTpDoc != null)
                    {
                        encontrou = true;
                        // In the short list only types whose IsNotFreqUsed() is false are shown;
                        // with expandido true every record is added.
                        if (!rTpDoc.IsNotFreqUsed() || expandido)
                        {
                            // Name keeps the decoded type string so the handler can turn it back
                            // into the numeric code with Docum.Code.
                            string tpDoc = QUAVADEX.BD.TBL.Docum.Decode((uint)rTpDoc.TpDoc);

                            scGrupo = new Shortcut();
                            scGrupo.Name = tpDoc;
                            scGrupo.Text = tpDoc + " - " + rTpDoc.Design;
                            scGrupo.AutoTransparent = true;
                            scGrupo.ImageIndex = 4;

                            m_SCutBar_Doc.Groups[0].Shortcuts.Add(scGrupo);
                        }

                        rTpDoc = TBLTpDoc.Next();
                    }

                    // The toggle is added whenever the table had at least one record, even if
                    // every record was filtered out of the short list. An empty table leaves the
                    // group empty. Its Name, "more" or "less", is what the handler checks.
                    if (encontrou)
                    {
                        // Adicionar o item expandir ou contrair
                        scGrupo = new Shortcut();
                        scGrupo.Name = expandido ? "less" : "more";
                        scGrupo.Text = expandido ? "-" : "+";
                        scGrupo.AutoTransparent = true;
                        scGrupo.ImageIndex = 4;

                        m_SCutBar_Doc.Groups[0].Shortcuts.Add(scGrupo);
                    }

                    this.ResumeLayout(false);
                    m_SCutBar_Doc.ResumeLayout(false);
                }
            }
        }

        private void m_OSBar_Doc_ShortcutEntered(object sender, SelectedIndexChangedEventArgs e)
        {
            try
            {
                // A negative index means the tap did not land on a shortcut, so nothing happens.
                if (e.GroupIndex >= 0 && e.ShortcutIndex >= 0)
                {
                    Shortcut shortcut = m_SCutBar_Doc.Groups[e.GroupIndex].Shortcuts[e.ShortcutIndex];

                    // Toggle names are compared case-insensitively. Rebuilding replaces the
                    // shortcut this event came from, so the handler returns at once.
                    if (shortcut.Name.Equals("more", StringComparison.OrdinalIgnoreCase))
                    {
                        CreteDocSCDocuments(true);
                        return;
                    }
                    else if (shortcut.Name.Equals("less", StringComparison.OrdinalIgnoreCase))
                    {
                        CreteDocSCDocuments(false);
                        return;
                    }

                    // This reverses the Decode used when building the list; the ulong result is
                    // cast to long for the form.
                    ulong tpDoc = QUAVADEX.BD.TBL.Docum.Code(shortcut.Name);

                    using (DraneTia.Forms.Form_DocHdr_List frmDocHdr_Lst = new DraneTia.Forms.Form_DocHdr_List((long)tpDoc,m_aiCli,shortcut.Text, (m_aiCli != 0) ? QUAVADEX.Forms.Form_Base.Ctx.Cli : QUAVADEX.Forms.Form_Base.Ctx.Sel))
                    {
                        frmDocHdr_Lst.ShowDialog();
                    }
                }
            }
            catch (System.Exception E)
            {
                // Any exception from the lookup or the dialog is shown as an error message instead
                // of leaving the event handler.
                TI_PDA.Msg.MsgBox.Err(E.Message);
            }
        }
    }
}
