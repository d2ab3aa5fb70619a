/*
 * Provides a base search screen: a filter box with placeholder text, a search button and a
 * search-type combo box on a top panel, all leading into the virtual Search method that derived
 * forms override. Both constructors build the controls and then hook their events in init.
 * Pressing Enter, clicking the button or leaving the box empty each run Search(false) inside
 * CursorState, while changing the combo selection runs Search(true). Helper methods set or clear
 * the highlighted text on the list's TextCell templates.
 */
using System;
using System.Windows.Forms;
using Resco.Controls.DetailView;
using System.Resources;
using Resco.Controls.AdvancedList;
using Resco.Controls.OutlookControls;
using Microsoft.WindowsCE.Forms;
using DraneTia.Forms;
using Resco.Controls.CommonControls;
using System.Drawing;
using TI_PDA;
using QUAVADEX.Forms;

namespace DraneTia.Forms
{
    public partial class Form_Base_Search : Form_Base
    {
        /// <summary>
        /// Placeholder shown while the filter is empty. The focus handlers compare the box text
        /// against it by exact equality, so a user who types this same text gets it cleared as if
        /// it were the placeholder.
        /// </summary>
        protected const string m_sentence = "Escrever para procurar";
        protected TextBox m_tb_Filter;
        protected Resco.Controls.OutlookControls.ImageButton m_btn_search;
        protected Panel m_panel_search;
        protected ComboBox m_cmb_tpPesq;
        protected PictureBox m_picBox;
        protected Ctx m_ctx = Ctx.Default;


        public Form_Base_Search()
        {
            InitializeComponent();
            // init must run after InitializeComponent, because the controls it wires up are only
            // created there and would otherwise still be null.
            init();
        }

        public Form_Base_Search(string titulo) : base(titulo)
        {
            InitializeComponent();
            init();
        }

        private void init()
        {
            this.m_cmb_tpPesq.SelectedIndexChanged += new EventHandler(m_cmb_tpPesq_SelectedIndexChanged);
            this.m_btn_search.Click += new EventHandler(m_btn_search_Click);
            this.m_tb_Filter.LostFocus += new EventHandler(m_tb_Filter_LostFocus);
            this.m_tb_Filter.GotFocus += new EventHandler(m_tb_Filter_GotFocus);
            this.m_tb_Filter.KeyDown += new KeyEventHandler(m_tb_Filter_KeyDown);
        }

        #region Eventos
        protected void m_advList_KeyDown(object sender, KeyEventArgs e)
        {
            this.m_advL_KeyDown(sender, e);
        }

        protected void m_advList_Click(object sender, EventArgs e)
        {
            this.m_advL.Focus();
        }

        protected void m_tb_Filter_GotFocus(object sender, EventArgs e)
        {
            // Only the placeholder is cleared, so text the user has already typed survives
            // refocusing.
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
                // The placeholder is restored before Search runs, so an override that reads
                // m_tb_Filter.Text sees m_sentence rather than an empty string.
                this.m_tb_Filter.Text = m_sentence;
                this.m_tb_Filter.ForeColor = Color.Gray;
                this.CursorState(() =>
                {
                    Search(false);
                });
            }
        }

        protected void m_tb_Filter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.CursorState(() =>
                {
                    Search(false);
                });
            }
            else
            {
                // Every key other than Enter goes to Move, including ordinary typing keys.
                this.Move(e);
            }
        }

        /// <summary>
        /// The cell named textCellName in the given template must be a TextCell, otherwise the cast
        /// throws InvalidCastException.
        /// </summary>
        protected void SetCellSelection(int template, String textCellName, String text)
        {
            ((TextCell)this.m_advL.Templates[template].CellTemplates[textCellName]).SelectedText = text;
        }

        protected void ClearCellSelection()
        {
            for (int i = 0; i < this.m_advL.Templates.Count; i++)
            {
                for (int j = 0; j < this.m_advL.Templates[i].CellTemplates.Count; j++)
                {
                    Type t = this.m_advL.Templates[i].CellTemplates[j].GetType();
                    // This is an exact type comparison, so cells of a class derived from TextCell
                    // are left unchanged.
                    if (t == typeof(TextCell))
                    {
                        ((TextCell)this.m_advL.Templates[i].CellTemplates[j]).SelectedText = string.Empty;
                    }
                }
            }
        }

        protected void m_btn_search_Click(object sender, EventArgs e)
        {
            this.CursorState(() =>
            {
                Search(false);
            });
        }

        protected void m_cmb_tpPesq_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Passing true tells the override that the search type changed, unlike the filter-text
            // triggers, which pass false.
            this.CursorState(() => Search(true));
        }

        /// <summary>
        /// Search(true) on selected index changed
        /// </summary>
        /// <param name="comboBoxndexChanded">True when the search type selection changed</param>
        protected virtual void Search(bool comboBoxndexChanded)
        {

        }
        #endregion

    }
}
