/*
 * Shows the certified document types in the local database as shortcuts in a single group, and
 * runs a sync action on the series the user picks. The constructor stores the mode and opens the
 * shared connection `m_db`. The Load event then builds the shortcut list through
 * `CreteDocShortCuts`. Tapping a shortcut asks for confirmation and calls a `Form_Sync` import,
 * either a last signature or a series consolidation depending on the mode. The Closing handler
 * disposes the connection.
 */
using System;
using System.Windows.Forms;

using TI_PDA.BD;
using TI_PDA.BD.TBL;
using TI_PDA.Util;
using TI_PDA.Msg;
using Resco.Controls.OutlookControls;

namespace DraneTia.Forms
{
    public class Form_ConsolidacaoDoc : QUAVADEX.Forms.Form_Base
    {
        #region Components

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList m_Sync_imageList;
        private Resco.Controls.OutlookControls.OutlookShortcutBar m_ShCut_DocTp;
        /// <summary>
        /// Checked for existence each time the shortcuts are built; it is the same registry path
        /// that `m_db` is created with.
        /// </summary>
        private string m_pth = PDARegistry.DBPathFull;
        /// <summary>
        /// Created with the field, opened in the constructor, handed to `DocTpDoc` while the list
        /// is built, and released in `Form_DocTpList_Closing`, not in `Dispose`.
        /// </summary>
        private BD_Base m_db = new BD_Base(PDARegistry.DBPathFull);
        private bool m_existDBpth;
        /// <summary>
        /// Fixed at construction; it picks the title, which document types are listed, and which
        /// import a tap runs.
        /// </summary>
        private Mode m_mode;
        #endregion

        #region Constructor
        public Form_ConsolidacaoDoc(Mode mode)
        {
            m_mode = mode;

            // Opened before `InitializeComponent` wires the Load event, so the connection is ready
            // when `CreteDocShortCuts` queries it.
            m_db.OpenConnection();

            InitializeComponent();
            InitComponent();
        } 
        #endregion

        #region Services
        private void InitComponent()
        {
            #region ToolBars
            this.SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_ShCut_DocTp });

            //NOTE: Todos os métodos 'show.xxxx' de controlo devem estar após 
            //      mandar 'setChildIndex' para a parte inferior do contentor

            HideTBarWinMenuBottomKBIcon();
            HideTBarWinMenuBottomLeftIcon();
            #endregion ToolBars

            // Only the two known modes set a title; any other value leaves the base title
            // unchanged.
            if (m_mode == Mode.GetLastDocAss)
            {
                m_iTitle.Text = "Consolidação Últ.Assinatura";
            }
            else if (m_mode == Mode.ConsolidaDoc)
            {
                m_iTitle.Text = "Consolidação Documentos";
            }
            
        }


        /// <summary>
        /// Rebuilds group 0 from scratch. Clearing first keeps repeated calls from adding
        /// duplicates. When the database file is missing, the group is left empty after the error
        /// message.
        /// </summary>
        private void CreteDocShortCuts()
        {
            m_existDBpth = BD_Base.ExistsFile (m_pth);

            m_ShCut_DocTp.Groups.SelectedIndex = 0;
            m_ShCut_DocTp.Groups[0].Shortcuts.Clear();

            if (m_existDBpth == false)
            {
                MsgBox.Err("B.D. inexistente!");
                return;
            }

            Resco.Controls.OutlookControls.Shortcut sc = null;

            using(DocTpDoc tblTpDoc = new DocTpDoc(m_db))
            {
                tblTpDoc.Load(DocBase.TIndex.TBLTpDoc_PK_TpDoc);
                this.SuspendLayout();
                m_ShCut_DocTp.SuspendLayout();

                // Walks the document types in primary-key order. Types that are not certified
                // never produce a shortcut.
                for (TI_PDA.BD.TBL.TBLTpDoc.Record r = tblTpDoc.First(); r != null; r = tblTpDoc.Next())
                {
                    //se o documento é certificado
                    if (tblTpDoc.IsDocCertificado())
                    {
                        // In `GetLastDocAss` mode a type is skipped only when it has both a last
                        // signature and associated documents. A type with associated documents but
                        // no last signature is still listed.
                        if (m_mode == Mode.GetLastDocAss)
                        {
                            if (tblTpDoc.HasLastSignature() == true &&
                                tblTpDoc.HasAssociatedDocuments() == true)
                                continue;
                        }
                        else if (m_mode == Mode.ConsolidaDoc)
                        {
                            //se o tp de documento não tem documentos associados que necessitam de consolidação
                            if (tblTpDoc.HasAssociatedDocuments() == false)
                                continue;
                        }

                        // `Name` holds the decoded code, and `m_ShortcutEntered` reads its first
                        // four characters as the series. `Text` joins the same code to the record
                        // description with "-".
                        string design = Docum.Decode ((uint)r.TpDoc);

                        sc = new Resco.Controls.OutlookControls.Shortcut();
                        sc.Name = design;
                        sc.Text = design + "-" + r.Design;
                        sc.AutoTransparent = true;
                        // Index 1 is the second image added to `m_Sync_imageList`, which the group
                        // uses as its shortcut image list.
                        sc.ImageIndex = 1;
                        // Add shortcut
                        m_ShCut_DocTp.Groups[0].Shortcuts.Add(sc);
                    }
                }

                this.ResumeLayout(false);
                m_ShCut_DocTp.ResumeLayout(false);
            }
        }

        #endregion Services

        #region Procedures
        private void Form_Load(object sender, EventArgs e)
        {
            this.CreteDocShortCuts();
        } 
        #endregion

        #region Events overrides
        protected override void m_tBarWinMenuTop_ItemEntered(object sender, EventArgs e)
        {
            if (m_tBarWinMenuTop.SelectedIndex == 2)
            {
                this.Close();
            }
        }// m_tBarWinMenuTop_ItemEntered
        #endregion overrides

        #region Events
        /// <summary>
        /// Reads the series back from the `Name` that `CreteDocShortCuts` gave the tapped shortcut,
        /// then branches on the same mode that filtered the list.
        /// </summary>
        private void m_ShortcutEntered(object sender, SelectedIndexChangedEventArgs e)
        {
            string selection = m_ShCut_DocTp.Groups[e.GroupIndex].Shortcuts[e.ShortcutIndex].Name.Substring(0, 4);

            if (m_mode == Mode.GetLastDocAss)
            {
                if (MsgBox.YesAnswer("Sincronizar assinatura da serie : " + selection + "?"))
                {
                    // A new `Form_Sync` is made per action, and `Quit` sits in `finally` so it
                    // runs even when `InitServer` or the import throws.
                    Form_Sync fsync = new Form_Sync(true, this);

                    try
                    {
                        // Success is reported only when `ImportSign` returns 0; any other result
                        // shows nothing here.
                        if (0 == fsync.ImportSign(fsync.InitServer(), selection))
                        {
                            TI_PDA.Msg.MsgBox.Info("Assinatura do documento importada com sucesso.");
                        }
                    }
                    finally
                    {
                        fsync.Quit();
                    }
                }
            }
            else if (m_mode == Mode.ConsolidaDoc)
            {
                // Consolidation needs two critical confirmations. Declining either one returns
                // before any `Form_Sync` is created.
                if (MsgBox.YesAnswer_Critical("Consolidar os documentos da serie : " + selection + "?"))
                {
                    if (MsgBox.YesAnswer_Critical("Os documentos existentes simultâneamente no BELSAVIA e no terminal serão eliminados do terminal." +
                        "Continuar?"))
                    {
                        Form_Sync fsync = new Form_Sync(true, this);

                        try
                        {
                            if (0 == fsync.ImportConsolidacaoSerieDoc(fsync.InitServer(), selection))
                            {
                                TI_PDA.Msg.MsgBox.Info("Consolidação efetuada.");
                            }
                        }
                        finally
                        {
                            fsync.Quit();
                        }
                    }
                }
            }
            else
            {
                // Reached only when `m_mode` holds a value that is neither enum member, for
                // example a cast integer such as 2.
                MsgBox.Err("Modo indefinido!");
            }
        }

        private void Form_DocTpList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The null and `IsDisposed` checks keep a second Closing event from disposing the
            // connection twice.
            if (null != m_db && !m_db.IsDisposed)
            {
                m_db.Dispose();
                m_db = null;
            }
        }
        #endregion events

        #region Types
        /// <summary>
        /// Values 0 and 1 are fixed explicitly, so a mode passed as an integer maps the same way.
        /// </summary>
        public enum Mode
        {
            GetLastDocAss = 0,
            ConsolidaDoc = 1
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_ConsolidacaoDoc));
            Resco.Controls.OutlookControls.Group m_grp_Doc = new Resco.Controls.OutlookControls.Group();
            this.m_Sync_imageList = new System.Windows.Forms.ImageList();
            this.m_ShCut_DocTp = new Resco.Controls.OutlookControls.OutlookShortcutBar();
            this.SuspendLayout();
            // 
            // m_Sync_imageList
            // 
            this.m_Sync_imageList.ImageSize = new System.Drawing.Size(48, 48);
            this.m_Sync_imageList.Images.Clear();
            this.m_Sync_imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.m_Sync_imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            // 
            // m_ShCut_DocTp
            // 
            this.m_ShCut_DocTp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ShCut_DocTp.GroupHeight = 0;
            m_grp_Doc.GradientBackColor = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, Resco.Controls.OutlookControls.FillDirection.Vertical);
            m_grp_Doc.Name = "m_grp_Doc";
            m_grp_Doc.SelShortcutsBackColor = System.Drawing.Color.SandyBrown;
            m_grp_Doc.ShortcutsBackColor = System.Drawing.Color.Transparent;
            m_grp_Doc.ShortcutsImageList = this.m_Sync_imageList;
            m_grp_Doc.ShortcutsWidth = 119;
            m_grp_Doc.Text = "Sincronização de Serie";
            m_grp_Doc.UseGradient = true;
            this.m_ShCut_DocTp.Groups.Add(m_grp_Doc);
            this.m_ShCut_DocTp.GroupsBackColor = System.Drawing.Color.Black;
            this.m_ShCut_DocTp.GroupsFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.m_ShCut_DocTp.GroupsForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_ShCut_DocTp.Location = new System.Drawing.Point(0, 0);
            this.m_ShCut_DocTp.Name = "m_ShCut_DocTp";
            this.m_ShCut_DocTp.SelGroupsBackColor = System.Drawing.Color.DarkOrange;
            this.m_ShCut_DocTp.Size = new System.Drawing.Size(240, 320);
            this.m_ShCut_DocTp.TabIndex = 0;
            this.m_ShCut_DocTp.TouchSensitivity = 0;
            this.m_ShCut_DocTp.UseVistaStyle = true;
            this.m_ShCut_DocTp.ShortcutEntered += new Resco.Controls.OutlookControls.SelectedIndexChangedEventHandler(this.m_ShortcutEntered);
            // 
            // Form_DocTpList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_ShCut_DocTp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_DocTpList";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_DocTpList_Closing);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
