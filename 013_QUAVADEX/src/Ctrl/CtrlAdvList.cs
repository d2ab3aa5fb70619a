using System;
using RALTAREL.BD;
using Resco.Controls.AdvancedList;
using Resco.Controls.OutlookControls;
using GradientColor = Resco.Controls.AdvancedList.GradientColor;
using FillDirection = Resco.Controls.AdvancedList.FillDirection;
using System.Windows.Forms;
using System.Drawing;

namespace QUAVADEX.Ctrl
{
    public class CtrlAdvList : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        protected AdvancedList m_advList;

        /// <summary>
        /// AdvancedList cap
        /// </summary>
        public AdvancedList AdvList
        {
            get { return m_advList; }
        }
        /// <summary>
        /// Sentença usuada na caixa de pesquisa até que o utilizador preencha a com outro conteúdo
        /// </summary>
        protected const string m_sentence = "Escrever para procurar";

        /// <summary>
        /// Inicializar o controlador através do componente of Forms
        /// </summary>
        public CtrlAdvList()
        {
            InitializeComponent();
            // The handlers are attached only after InitializeComponent, because m_advList is
            // created there and is null before it.
            m_advList.KeyDown += new KeyEventHandler(m_advList_KeyDown);
            m_advList.Click += new EventHandler(m_advList_Click);

        }
        /// <summary>
        /// Libertar os recursos usados
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlAdvList));
            this.m_advList = new AdvancedList();
            this.SuspendLayout();
            // 
            // m_advList
            // 
            this.m_advList.BackColor = Color.FromArgb(204, 204, 204);
            this.m_advList.DataRows.Clear();
            this.m_advList.DelayLoad = true;
            this.m_advList.Dock = DockStyle.Fill;
            this.m_advList.GradientBackColor = new GradientColor(Color.White, Color.Transparent, Color.Transparent, Color.LightGray, FillDirection.Vertical);
            this.m_advList.GridColor = Color.DimGray;
            this.m_advList.KeyNavigation = true;
            this.m_advList.Location = new Point(0, 0);
            this.m_advList.Name = "m_advList";
            this.m_advList.ScrollbarWidth = 5;
            this.m_advList.SelectedTemplateIndex = 1;
            this.m_advList.ShowScrollbar = false;
            this.m_advList.Size = new Size(240, 320);
            this.m_advList.TabIndex = 3;
            this.m_advList.TemplateIndex = 3;
            this.m_advList.TouchScrolling = true;
            // 
            // CtrlAdvList
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.m_advList);
            this.Name = "CtrlAdvList";
            this.Size = new Size(240, 320);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Definir os índices dos templates
        /// </summary>
        /// <param name="templateIndex"></param>
        /// <param name="selectedTemplateIndex"></param>
        public void SetTemplateIndex(int templateIndex, int selectedTemplateIndex)
        {
            m_advList.TemplateIndex = templateIndex;
            m_advList.SelectedTemplateIndex = selectedTemplateIndex;
        }
        /// <summary>
        /// Reiniciar a lista
        /// </summary>
        public virtual void Reload(int selectedindex)
        {
            this.m_advList.Reload();
            // A negative index leaves whichever row Reload makes active.
            if (selectedindex >= 0)
                this.m_advList.ActiveRowIndex = selectedindex;
        }
        /// <summary>
        /// Fechar a lista
        /// </summary>
        public virtual void Close()
        {
            m_advList.DataRows.Clear();
            m_advList.CloseConnector();
        }
        /// <summary>
        /// Inicialização da lista
        /// </summary>
        /// <param name="db"></param>
        public virtual void Init(DBObj db)
        {
        }
        /// <summary>
        /// Executar uma ação com o cursor de espera
        /// </summary>
        /// <param name="f"></param>
        public void CursorState(Action f)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The action runs on the calling thread, so the wait cursor shows for the whole call.
            f();
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Função quando clicar no grid, dá logo foco no grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void m_advList_Click(object sender, EventArgs e)
        {
            // Taking focus on click sends the following arrow keys to m_advList_KeyDown.
            m_advList.Focus();
        }
        /// <summary>
        /// Evento para testar as teclas
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void m_advList_KeyDown(object sender, KeyEventArgs e)
        {
            Move(e);
        }
        /// <summary>
        /// Mover com a informação com as setas
        /// </summary>
        /// <param name="e"></param>
        public void Move(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Down:
                    MoveDown();
                    break;
                case Keys.Up:
                    MoveUp();
                    break;
                case Keys.Right:
                    return;
                default:
                    return;
            }
            // Only Up and Down get here, and only they are marked handled. Right and every other
            // key fall through untouched for other handlers.
            e.Handled = true;
        }
        private void MoveUp()
        {
            // Wraps from the first row to the last, so with 5 rows Up on row 0 moves to row 4.
            // With no rows, Count - 1 makes the index -1.
            if (m_advList.ActiveRowIndex > 0)
                m_advList.ActiveRowIndex--;
            else
                m_advList.ActiveRowIndex = m_advList.DataRows.Count - 1;
        }
        private void MoveDown()
        {
            // Wraps from the last row back to row 0, so with 5 rows Down on row 4 moves to row 0.
            if (m_advList.DataRows.Count - 1 > m_advList.ActiveRowIndex)
                m_advList.ActiveRowIndex++;
            else
                m_advList.ActiveRowIndex = 0;
        }

        /// <summary>
        /// Pesquisa
        /// </summary>
        protected virtual void Search()
        {
        }
        /// <summary>
        /// Evento do botão da pesquisa
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void m_btn_search_Click(object sender, EventArgs e)
        {
            CursorState(Search);
        }
        /// <summary>
        /// Evento quando muda a combox, que é de pesquisar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void m_cmb_tpPesq_SelectedIndexChanged(object sender, EventArgs e)
        {
            CursorState(Search);
        }
        /// <summary>
        /// Evento quando clicar em carregar uma tecla
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void m_tb_Filter_KeyDown(object sender, KeyEventArgs e)
        {
            
            // Enter runs the search and returns before Move. Any other key goes to Move, so the
            // arrows change the list row while focus stays in the filter box.
            if (e.KeyCode == Keys.Enter)
            {
                CursorState(Search);
                return;
            }
            Move(e);
        }
        /// <summary>
        /// limpar texto selecionado
        /// </summary>
        protected void ClearCellSelection()
        {
            for (int i = 0; i < m_advList.Templates.Count; i++)
            {
                // Only the template set through TemplateIndex and the one set through
                // SelectedTemplateIndex are cleared; other templates keep any highlighted text.
                if (i == m_advList.TemplateIndex || i == m_advList.SelectedTemplateIndex)
                {
                    for (int j = 0; j < m_advList.Templates[i].CellTemplates.Count; j++)
                    {
                        System.Type type = m_advList.Templates[i].CellTemplates[j].GetType();
                        // This compares the exact type, so cells of a class derived from TextCell
                        // keep their selected text.
                        if (type == typeof(TextCell))
                        {
                            ((TextCell)m_advList.Templates[i].CellTemplates[j]).SelectedText = string.Empty;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Meter a string de pesquisa selecionada
        /// </summary>
        /// <param name="template"></param>
        /// <param name="textCellName"></param>
        /// <param name="text"></param>
        protected void SetCellSelection(int template, string textCellName, string text)
        {
            ((TextCell)m_advList.Templates[template].CellTemplates[textCellName]).SelectedText = text;
        }

    }
}
