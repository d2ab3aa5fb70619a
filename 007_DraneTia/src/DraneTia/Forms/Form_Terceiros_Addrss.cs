/*
 * Edits the alternative addresses of one party, keyed by the AI_Terc of the record passed in. The
 * form opens its own database connection, wraps the party's addresses in an AltAddrssData list
 * bound to a ListBox, and disposes that connection on close. Selecting a row copies its fields
 * into the text boxes. Nova clears the selection and the boxes, Gravar writes the boxes to the
 * selected record or to a new one, and Apagar removes the selected row after asking. Each change
 * rebinds the list so the ListBox shows its current contents.
 */
using System;
using System.Windows.Forms;
using QUAVADEX.BD.TBL;
using QUAVADEX.Util;
using TI_PDA.BD.TBL;
using TI_PDA.Msg;

namespace DraneTia.Forms
{
    /// <summary>
    /// Moradas alternativas de um terceiro (TBL_TercMoradasAlt): lista, nova, gravar e apagar.
    /// As moradas criadas no terminal têm ID negativo, como os clientes locais.
    /// </summary>
    public class Form_Terceiros_Addrss : QUAVADEX.Forms.Form_Base
    {
        private BD_Base m_db;
        private long m_AI_Terc;
        /// <summary>
        /// Backing list for the ListBox; Save and Delete change it through Add, UpDate and
        /// RemoveAt, never through the ListBox items.
        /// </summary>
        private AltAddrssData m_list;
        private ListBox m_LbAddrss;
        private TextBox m_TbNome, m_TbMorada, m_TbLocalid, m_TbCPostal, m_TbTelef, m_TbEmail;

        public Form_Terceiros_Addrss(TBLTerc.Record rec)
            : base("Moradas alternativas")
        {
            m_AI_Terc = rec.AI_Terc;
            m_db = new BD_Base(PDARegistry.DBPathFull);
            m_db.OpenConnection();
            m_list = new AltAddrssData(m_db, m_AI_Terc);

            Panel pn = new Panel() { Dock = DockStyle.Fill };
            m_LbAddrss = new ListBox() { Left = 2, Top = 2, Width = 236, Height = 70, DisplayMember = "Morada" };
            pn.Controls.Add(m_LbAddrss);
            // Fields start below the ListBox (top 2, height 70). AddField moves y down 24 per row,
            // so after six fields y is 76 + 6*24 = 220 and the buttons sit at 222.
            int y = 76;
            m_TbNome = AddField(pn, "Nome", ref y);
            m_TbMorada = AddField(pn, "Morada", ref y);
            m_TbLocalid = AddField(pn, "Localidade", ref y);
            m_TbCPostal = AddField(pn, "C.Postal", ref y);
            m_TbTelef = AddField(pn, "Telefone", ref y);
            m_TbEmail = AddField(pn, "Email", ref y);
            Button bNew = new Button() { Text = "Nova", Left = 2, Top = y + 2, Width = 76 };
            Button bSave = new Button() { Text = "Gravar", Left = 81, Top = y + 2, Width = 76 };
            Button bDel = new Button() { Text = "Apagar", Left = 160, Top = y + 2, Width = 76 };
            bNew.Click += delegate { m_LbAddrss.SelectedIndex = -1; ShowRecord(null); };
            bSave.Click += delegate { Save(); };
            bDel.Click += delegate { Delete(); };
            pn.Controls.AddRange(new Control[] { bNew, bSave, bDel });
            Controls.Add(pn);
            SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, pn });
            HideTBarWinMenuBottomKBIcon();

            // With no selection SelectedItem is null, and ShowRecord then clears every box.
            m_LbAddrss.SelectedIndexChanged += delegate { ShowRecord(m_LbAddrss.SelectedItem as AltAddrssDataDataRecord); };
            Bind();
        }

        private static TextBox AddField(Panel pn, string label, ref int y)
        {
            pn.Controls.Add(new Label() { Text = label + ":", Left = 2, Top = y + 3, Width = 70 });
            TextBox tb = new TextBox() { Left = 74, Top = y, Width = 162 };
            pn.Controls.Add(tb);
            y += 24;
            return tb;
        }

        private void Bind()
        {
            // Setting DataSource to null first makes the ListBox rebind to the same m_list
            // instance after it has changed.
            m_LbAddrss.DataSource = null;
            m_LbAddrss.DataSource = m_list;
            m_LbAddrss.DisplayMember = "Morada";
        }

        private void ShowRecord(AltAddrssDataDataRecord r)
        {
            m_TbNome.Text = r == null ? "" : r.Nome;
            m_TbMorada.Text = r == null ? "" : r.Morada;
            m_TbLocalid.Text = r == null ? "" : r.Localid;
            m_TbCPostal.Text = r == null ? "" : r.CPostal;
            m_TbTelef.Text = r == null ? "" : r.Telef;
            m_TbEmail.Text = r == null ? "" : r.Email;
        }

        /// <summary> Grava a morada escolhida, ou uma nova quando nenhuma está escolhida </summary>
        public bool Save()
        {
            // Morada is the only required field, and whitespace alone counts as empty; on failure
            // nothing is changed.
            if (m_TbMorada.Text.Trim().Length == 0)
            {
                MsgBox.Err("Indique a morada.");
                return false;
            }
            // No selection means a new record; this is how Nova, which clears the selection, leads
            // to an insert.
            AltAddrssDataDataRecord r = m_LbAddrss.SelectedItem as AltAddrssDataDataRecord;
            bool isNew = r == null;
            if (isNew)
            {
                // New IDs go below the smallest ID in the table and never above zero. With a
                // minimum of 5 the new ID is -1; with a minimum of -3 it is -4.
                long min = m_db.ExecuteScalar<long>("SELECT MIN(ID) FROM TBL_TercMoradasAlt;");
                r = new AltAddrssDataDataRecord();
                r.ID = Math.Min(min, 0) - 1;
                r.AI_Terc = m_AI_Terc;
            }
            r.Nome = m_TbNome.Text;
            r.Morada = m_TbMorada.Text;
            r.Localid = m_TbLocalid.Text;
            r.CPostal = m_TbCPostal.Text;
            r.Telef = m_TbTelef.Text;
            r.Email = m_TbEmail.Text;
            // Preenchida antes de entrar na lista: a lista mostra-a logo e os campos passam a ser os dela.
            if (isNew)
                m_list.Add(r);
            // UpDate also runs for new records, right after Add.
            m_list.UpDate(r);
            Bind();
            // Reselects the saved record so the boxes keep showing it and a second Gravar updates
            // it instead of adding another.
            m_LbAddrss.SelectedItem = r;
            return true;
        }

        public void Delete()
        {
            int i = m_LbAddrss.SelectedIndex;
            // With no selection (index -1), nothing is asked and nothing is removed.
            if (i < 0 || !MsgBox.YesAnswer("Apagar a morada?"))
                return;
            // The ListBox index is used as the list index, which matches because the ListBox is
            // bound straight to m_list.
            m_list.RemoveAt(i);
            Bind();
        }

        protected override void OnClosed(EventArgs e)
        {
            if (m_db != null && !m_db.IsDisposed)
            {
                m_db.Dispose();
                // Clearing m_db means a second OnClosed skips the dispose.
                m_db = null;
            }
            base.OnClosed(e);
        }
    }
}
