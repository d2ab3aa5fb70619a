/*
 * Builds a document-type launcher at runtime. The three groups made in the designer are removed,
 * then one group per registry entry is added, each holding one shortcut per document name. Tapping
 * a shortcut opens Form_EditaDoc modally if the name starts with a known letter, and shows an
 * error otherwise. The form subscribes to the static orientation event when it is constructed and
 * unsubscribes when it closes, so the close button is redrawn to the current width while the form
 * is open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TI_PDA.InfoMsgs;
using TI_PDA.Util;
using TI_PDA.MsgBox;

namespace TaltaNor.Forms
{
    public partial class Form_DocArmz : Form
    {
        public Form_DocArmz()
        {
            InitializeComponent();

            // This has to run before InsertShortCut, so that the bar ends up holding only the
            // groups built from the registry.
            HideItems();

            Form_Inicial.EvtOrientationChanged += new EvtHandlerSimplyFuncion(Form_Inicial_EvtOrientationChanged);

            PDAToolBar.ReDrawFormCloseBtn(m_tBarWinMenuTop, 0, this.Width);

            // After HideItems the bar has no groups, so this sets SelectedIndex to -1. The call
            // after InsertShortCut then selects the last group that was added.
            m_shortCutBar_Rec.SelectedIndex = m_shortCutBar_Rec.Groups.Count - 1;
            InsertShortCut();
            m_shortCutBar_Rec.SelectedIndex = m_shortCutBar_Rec.Groups.Count - 1;
        }

        /// <summary>
        /// This returns an int because the EvtHandlerSimplyFuncion delegate requires one. Redrawing
        /// with this.Width keeps the close button placed for the new orientation.
        /// </summary>
        private int Form_Inicial_EvtOrientationChanged()
        {
            PDAToolBar.ReDrawFormCloseBtn(m_tBarWinMenuTop, 0, this.Width);
            return 0;
        }

        private void HideItems()
        {
            m_shortCutBar_Rec.Groups.Remove(m_shortCutBar_Rec.Groups["m_grp_Venda"]);
            m_shortCutBar_Rec.Groups.Remove(m_shortCutBar_Rec.Groups["m_grp_Invent"]);
            m_shortCutBar_Rec.Groups.Remove(m_shortCutBar_Rec.Groups["m_grp_Recolha"]);
        }

        /// <summary>
        /// Parses a string of the form "Group:Doc1,Doc2;Group2:DocA". Entries are separated by ';',
        /// the group name and its documents by ':', and the document names by ','. For example,
        /// "Compras:CFA,CNC;Vendas:VFA" gives a group Compras with shortcuts CFA and CNC, and a
        /// group Vendas with VFA.
        /// </summary>
        private void InsertShortCut()
        {
            string[] shortCutsNames = null;
            string[] shortCutsArr = null;
            string[] tmpShortCut = null;

            Resco.Controls.OutlookControls.Shortcut tmpShort = null;

            string strVals = PDARegistry.GetListaDocsRec(true);

            // A null or empty value leaves the bar with no groups at all.
            if (string.IsNullOrEmpty(strVals))
                return;

            shortCutsArr = strVals.Split(new char[] { ';' });

            for (int i = 0; i < shortCutsArr.Length; i++)
            {
                tmpShortCut = shortCutsArr[i].Split(new char[] { ':' });

                // Entries with no colon, or with more than one, such as "X" or "A:B:C", are
                // skipped without any message.
                if (tmpShortCut.Length == 2)
                {
                    //Insert Group
                    Resco.Controls.OutlookControls.Group grp = new Resco.Controls.OutlookControls.Group();
                    grp.GradientBackColor = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, Resco.Controls.OutlookControls.FillDirection.Horizontal);
                    grp.Name = "groupsArr" + i;
                    grp.SelShortcutsBackColor = System.Drawing.Color.SandyBrown;
                    grp.ShortcutsBackColor = System.Drawing.Color.LightGray;
                    grp.ShortcutsFont = new System.Drawing.Font("Tahoma", 11.0F, System.Drawing.FontStyle.Regular);
                    grp.ShortcutsImageList = this.m_Rec_ImageList;
                    grp.ShortcutsWidth = 70;
                    grp.Text = tmpShortCut[0];
                    grp.UseGradient = true;
                    this.m_shortCutBar_Rec.Groups.Add(grp);

                    shortCutsNames = tmpShortCut[1].Split(new char[] { ',' });

                    for (int j = 0; j < shortCutsNames.Length; j++)
                    {
                        // Empty names, for example from a trailing comma in "CFA,", are skipped,
                        // so every shortcut has non-empty text.
                        if (!string.IsNullOrEmpty(shortCutsNames[j]))
                        {
                            tmpShort = new Resco.Controls.OutlookControls.Shortcut();
                            // The names restart at "Doc0" in every group, so they are only unique
                            // within one group.
                            tmpShort.Name = "Doc" + j;
                            tmpShort.Text = shortCutsNames[j];
                            tmpShort.AutoTransparent = true;
                            tmpShort.ImageIndex = 0;

                            this.m_shortCutBar_Rec.Groups["groupsArr" + i].Shortcuts.Add(tmpShort);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// The group and shortcut indexes from the event locate the shortcut that was tapped, and
        /// its full text is passed on to Form_EditaDoc.
        /// </summary>
        private void m_OSBar_Rec_ShortcutEntered(object sender, Resco.Controls.OutlookControls.SelectedIndexChangedEventArgs e)
        {
            string designBtn = this.m_shortCutBar_Rec.Groups[e.GroupIndex].Shortcuts[e.ShortcutIndex].Text;

            // The shortcut text is never empty, as empty names are skipped. Only the
            // first character is used.
            string b = designBtn.Substring(0, 1);

            // 'C', 'V', 'F', 'S' and 'E' all open the same dialog. For example, "VFA" opens
            // Form_EditaDoc("VFA"). Any other first letter, such as the 'X' in "XYZ", shows the
            // InvalidDoc error instead.
            switch (b[0])
            {
                case 'C':
                    Form_EditaDoc m_editaDoc = new Form_EditaDoc(designBtn);
                    try
                    {
                        m_editaDoc.ShowDialog();
                    }
                    finally
                    {
                        // The dialog is disposed in finally, so it is released even if ShowDialog
                        // throws.
                        if (m_editaDoc != null) ((IDisposable)m_editaDoc).Dispose();
                    }
                    break;
                case 'V':
                    Form_EditaDoc m_editaDoc1 = new Form_EditaDoc(designBtn);
                    try
                    {
                        m_editaDoc1.ShowDialog();
                    }
                    finally
                    {
                        if (m_editaDoc1 != null) ((IDisposable)m_editaDoc1).Dispose();
                    }
                    break;
                case 'F':
                    Form_EditaDoc m_editaDoc2 = new Form_EditaDoc(designBtn);
                    try
                    {
                        m_editaDoc2.ShowDialog();
                    }
                    finally
                    {
                        if (m_editaDoc2 != null) ((IDisposable)m_editaDoc2).Dispose();
                    }
                    break;
                case 'S':
                    Form_EditaDoc m_editaDoc3 = new Form_EditaDoc(designBtn);
                    try
                    {
                        m_editaDoc3.ShowDialog();
                    }
                    finally
                    {
                        if (m_editaDoc3 != null) ((IDisposable)m_editaDoc3).Dispose();
                    }
                    break;
                case 'E':
                    Form_EditaDoc m_editaDoc4 = new Form_EditaDoc(designBtn);
                    try
                    {
                        m_editaDoc4.ShowDialog();
                    }
                    finally
                    {
                        if (m_editaDoc4 != null) ((IDisposable)m_editaDoc4).Dispose();
                    }
                    break;

                default:
                    ShowMsgBox.ShowErr(Form_DocArmz_Msgs.GetMsg(Form_DocArmz_MsgsCode.InvalidDoc));
                    break;
            }
        }

        private void m_tBarWinMenuTop_ItemEntered(object sender, EventArgs e)
        {
            // A negative SelectedIndex means no item is selected, and indexing Items with it would
            // fail.
            if (m_tBarWinMenuTop.SelectedIndex < 0)
                return;

            // Items are matched by the Name given in the designer, not by their position. Here
            // that is toolbarItem2.
            if (this.m_tBarWinMenuTop.Items[this.m_tBarWinMenuTop.SelectedIndex].Name.Equals("m_tbItem_Close"))
            {
                this.Close();
            }
        }

        private void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
                return;

            switch (this.m_tBarWinMenuBottom.Items[this.m_tBarWinMenuBottom.SelectedIndex].Name)
            {
                // "m_tBarItem_Back" is the Name of toolbarItem3 in the designer.
                case "m_tBarItem_Back":
                    this.Close();
                    break;
            }
        }

        private void Form_DocArmz_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The event is static, so without this the closed form would stay reachable and would
            // still redraw its toolbar on every orientation change. Removing a new delegate works
            // because delegates with the same target and method are equal.
            Form_Inicial.EvtOrientationChanged -= new EvtHandlerSimplyFuncion(Form_Inicial_EvtOrientationChanged);
        }

    }
}
