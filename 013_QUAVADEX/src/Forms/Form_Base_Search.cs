/*
 * Adds a search strip docked at the top of the form, holding a filter box, an image button and a
 * search-type drop-down. Enter in the box, a button click or a change of search type each run the
 * derived form's Search inside CursorState. The box shows a grey placeholder while empty. Leaving
 * it empty puts the placeholder back and also runs Search, so clearing the filter searches again.
 * Two helpers set or clear the SelectedText of the list's TextCell templates.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.AdvancedList;

namespace QUAVADEX.Forms
{
    /// <summary>
    /// Form_Base com um painel de pesquisa (texto, botão e tipo de pesquisa) por cima da lista m_advL.
    /// As classes derivadas fazem a pesquisa em Search().
    /// </summary>
    public class Form_Base_Search : Form_Base
    {
        /// <summary>
        /// Placeholder text for the filter box; the focus handlers compare against it to tell
        /// placeholder from user input.
        /// </summary>
        protected const string m_sentence = "Escrever para procurar";
        protected TextBox m_tb_Filter;
        protected Resco.Controls.OutlookControls.ImageButton m_btn_search;
        protected Panel m_panel_search;
        protected ComboBox m_cmb_tpPesq;

        public Form_Base_Search(string titulo) : base(titulo)
        {
            InitializeComponent();
            // The drop-down reuses the button handler, so every change of SelectedIndex runs
            // Search at once, including changes made in code.
            this.m_cmb_tpPesq.SelectedIndexChanged += new EventHandler(m_btn_search_Click);
            this.m_btn_search.Click += new EventHandler(m_btn_search_Click);
            this.m_tb_Filter.LostFocus += new EventHandler(m_tb_Filter_LostFocus);
            this.m_tb_Filter.GotFocus += new EventHandler(m_tb_Filter_GotFocus);
            this.m_tb_Filter.KeyDown += new KeyEventHandler(m_tb_Filter_KeyDown);
        }

        private void InitializeComponent()
        {
            this.m_tb_Filter = new TextBox();
            this.m_btn_search = new Resco.Controls.OutlookControls.ImageButton();
            this.m_panel_search = new Panel();
            this.m_cmb_tpPesq = new ComboBox();
            this.m_panel_search.SuspendLayout();
            this.SuspendLayout();
            this.m_tb_Filter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_tb_Filter.ForeColor = Color.DarkGray;
            this.m_tb_Filter.Location = new Point(2, 4);
            this.m_tb_Filter.Name = "m_tb_Filter";
            this.m_tb_Filter.Size = new Size(150, 21);
            this.m_tb_Filter.Text = m_sentence;
            this.m_btn_search.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.m_btn_search.ImageDefault = QUAVADEX.Resources.QUAVADEXResource.Search_Default32x24;
            this.m_btn_search.ImagePressed = QUAVADEX.Resources.QUAVADEXResource.Search_Pressed32x24_selected;
            this.m_btn_search.Location = new Point(154, 2);
            this.m_btn_search.Name = "m_btn_search";
            this.m_btn_search.Size = new Size(24, 21);
            this.m_cmb_tpPesq.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.m_cmb_tpPesq.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cmb_tpPesq.Location = new Point(179, 3);
            this.m_cmb_tpPesq.Name = "m_cmb_tpPesq";
            this.m_cmb_tpPesq.Size = new Size(60, 20);
            this.m_panel_search.BackColor = Color.Black;
            this.m_panel_search.Controls.Add(this.m_btn_search);
            this.m_panel_search.Controls.Add(this.m_cmb_tpPesq);
            this.m_panel_search.Controls.Add(this.m_tb_Filter);
            this.m_panel_search.Dock = DockStyle.Top;
            this.m_panel_search.Name = "m_panel_search";
            this.m_panel_search.Size = new Size(240, 28);
            this.Controls.Add(this.m_panel_search);
            this.m_panel_search.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected void m_tb_Filter_GotFocus(object sender, EventArgs e)
        {
            // Only the exact placeholder is cleared, so a real search term survives refocusing;
            // typing the placeholder text itself would be treated as empty.
            if (this.m_tb_Filter.Text.Equals(m_sentence))
            {
                this.m_tb_Filter.Text = "";
                this.m_tb_Filter.ForeColor = Color.Black;
            }
        }

        protected void m_tb_Filter_LostFocus(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.m_tb_Filter.Text))
            {
                this.m_tb_Filter.Text = m_sentence;
                this.m_tb_Filter.ForeColor = Color.Gray;
                // Searching here re-fills the list without a filter once the user empties the box.
                this.CursorState(() => Search());
            }
        }

        protected void m_tb_Filter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                this.CursorState(() => Search());
            else
                this.Move(e);
        }

        protected void m_btn_search_Click(object sender, EventArgs e)
        {
            this.CursorState(() => Search());
        }

        protected void SetCellSelection(int template, String textCellName, String text)
        {
            ((TextCell)this.m_advL.Templates[template].CellTemplates[textCellName]).SelectedText = text;
        }

        protected void ClearCellSelection()
        {
            // The exact type comparison skips templates of classes derived from TextCell, which
            // SetCellSelection's cast would accept.
            for (int i = 0; i < this.m_advL.Templates.Count; i++)
                for (int j = 0; j < this.m_advL.Templates[i].CellTemplates.Count; j++)
                    if (this.m_advL.Templates[i].CellTemplates[j].GetType() == typeof(TextCell))
                        ((TextCell)this.m_advL.Templates[i].CellTemplates[j]).SelectedText = string.Empty;
        }

        /// <summary>
        /// Does nothing here; derived forms supply the actual search.
        /// </summary>
        protected virtual void Search()
        {
        }
    }
}
