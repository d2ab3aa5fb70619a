/*
 * Lists the inventories stored in TBL_RecInv and lets the user edit, delete or send each one, or
 * import a new one. The form creates its own BDGest from the registry database path, opens the
 * connection on Load and closes it on Closing. Each action that changes the table calls
 * RefreshDtView to rebuild the bound DataView. The list has two row templates: "Normal" shows only
 * the inventory number, and "Selected" is taller and adds the three buttons.
 * m_advanceList_ButtonClick uses each button's Name to choose its action.
 */
using System;
using System.Data;
using System.Drawing;

using System.Windows.Forms;
using TI_PDA.BD.Queries;
using MelnoVex.BD;

namespace MelnoVex.Forms
{
    /// <summary>
    /// Constrói o Form para editar os inventarios já criados.
    /// </summary>
    public class Form_ListaInventarios : MelnoVex.Forms.Form_Base
    {
        #region Attributes

        /// <summary>
        /// Built as the form is constructed, but its connection is opened only in
        /// Form_ListaInventarios_Load.
        /// </summary>
        BDGest m_db = new MelnoVex.BD.BDGest(TI_PDA.Util.PDARegistry.GetFullDBPath());

        /// <summary>
        /// View bound to the list; it is disposed and replaced on every refresh.
        /// </summary>
        private DataView  m_dv;
        /// <summary>
        /// Inventory number of the row whose button was last clicked; Convert.ToInt16 throws
        /// OverflowException for values outside -32768..32767.
        /// </summary>
        private Int16 m_NrInvSel;

        // Para fazer Dispose aos Controlos inseridos no Form.
        private System.ComponentModel.IContainer components = null;

        private Resco.Controls.AdvancedList.AdvancedList m_advanceList;
        #endregion

        #region Constructor / Distructor

        /// <summary>
        /// Constructor por omissão.
        /// </summary>
        public Form_ListaInventarios()
            : base("Lista Inventário")
        {
            // Inicia os controlos inseridos no Form.
            InitializeComponent();
            // Inicia as propriedade dos controlos inseridos no Form.
            Initcomponent();

            //Editar o nome dos menus da tabBar.
            this.m_tBarWinMenuBottom.Items[0].Name = "m_newInv";
            // The Name must match the "m_newInv" case in m_tBarWinMenuBottom_ItemEntered, which
            // switches on Name rather than on Text.
            this.m_tBarWinMenuBottom.Items[0].Text = "Novo Inv.";
        }
        #endregion

        #region Inherited Form Functions
        /// <summary>
        /// Inicia as configurações e eventos do Form.
        /// </summary>
        private void Initcomponent()
        {
            // Adapta a hierarquia das tabBarMenus aos controlos locais do form.
            this.Controls.SetChildIndex(m_tBarWinMenuTop, 0);
            // The list is moved to index 0 last, so it is docked last and fills the space between
            // the two tab bars.
            this.Controls.SetChildIndex(m_tBarWinMenuBottom, 0);
            // Coloca o menu visivel.
            this.Controls.SetChildIndex(m_advanceList, 0);
        }

        #endregion

        /// <summary>
        /// Carrega as funções necessárias 
        /// assim que o Form é carregado.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_ListaInventarios_Load(object sender, EventArgs e)
        {
            //Funçao que abre a ligaçao à B.D.
            int retCode =  m_db.OpenConnection();
            // Any nonzero code counts as failure; the form then closes without loading the list.
            if (retCode!=0)
            {
                this.m_db.CloseConnection();
                this.Close();
                return;
             }

            // carrega a lista de inventários existentes na Tabela
            RefreshDtView();
           
        }

        /// <summary>
        /// Refrescar o Form adtualizando os dados que estão na Tabela BD.
        /// </summary>
        private void RefreshDtView()
        {
            // Se ja existir uma query, efectua o Dispose de forma a destruir a Query que esta na memoria.
            if (m_dv != null)
            {
                // The old view is disposed and the list detached from it before the new query
                // result is bound.
                m_dv.Dispose();
                m_dv = null;
                m_advanceList.DataSource = null;
            }

            // Efectua a Query que devolve todos os Inventarios criados.
            m_dv = new DataView(this.m_db.LoadDataFromDB(SELECT_Queries.GetTBL_ListaInvent(), "TBL_RecInv"));

            // Passa a Query para dentro do AdvancedList
            this.m_advanceList.DataSource = m_dv;
            // Desmarca a linha selecionada.
            this.m_advanceList.ActiveRowIndex = -1;
        }

        private void m_advanceList_KeyDown(object sender, KeyEventArgs e)
        {
            Move(e);
        }

        /// <summary>
        /// Função que detecta o movimento a efectuar no advanceList
        /// </summary>
        /// <param name="e">Evento que foi gerado.</param>
        private void Move(KeyEventArgs e)
        {
            // identifica o Evento criado
            switch (e.KeyCode)
            {
                //Se o botão for para cima
                case Keys.Up:
                    MoveUp();
                    e.Handled = true;
                    break;

                //Se o botão for para baixo
                case Keys.Down:
                    MoveDown();
                    e.Handled = true;
                    break;


            }
        }

        /// <summary>
        /// Move o advanceList para uma posição acima.
        /// </summary>
        private void MoveUp()
        {
            // At the first row, or with no selection (-1), it wraps to the last row; with 5 rows,
            // index 0 becomes 4, and with 0 rows it becomes -1.
            if (m_advanceList.ActiveRowIndex > 0)
                m_advanceList.ActiveRowIndex--;
            else
                m_advanceList.ActiveRowIndex = m_advanceList.DataRows.Count - 1;
        }

        /// <summary>
        /// Move o advanceList para uma posição abaixo.
        /// </summary>
        private void MoveDown()
        {
            // With 3 rows, index 2 fails the test (2 > 2 is false) and wraps to 0; with no
            // selection (-1) it steps to 0.
            if (m_advanceList.DataRows.Count - 1 > m_advanceList.ActiveRowIndex)
                m_advanceList.ActiveRowIndex++;
            else
                m_advanceList.ActiveRowIndex = 0;
        }

        /// <summary>
        /// Funçao que aceita os clicks efecutados pelo utilizador.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_advanceList_ButtonClick(object sender, Resco.Controls.AdvancedList.CellEventArgs e)
        {
            // Read before the switch, so every button acts on the row that holds the clicked
            // button, not on the list's active row.
            this.m_NrInvSel = Convert.ToInt16(e.DataRow["NrInv"]);


            switch (e.Cell.Name)
            {
                //Caso for premido o editar, será chamado o Form que irá editar o inventário selecionado.
                case "BtnCellEditar":
                    // The using block disposes the editor once the modal dialog returns, and the
                    // refresh that follows shows any changes.
                    using (Form_RecInv frmRecInv = new Form_RecInv(this.m_NrInvSel))
                    {
                        frmRecInv.ShowDialog();
                    }
                    RefreshDtView();
                    break;

                //caso for removido
                case "BtnCellApagar":


                    if (TI_PDA.MsgBox.ShowMsgBox.ShowQuest(String.Format("Tem a certeza que pretende remover o Inventário nº {0}?",
                      this.m_NrInvSel)) == DialogResult.Yes)
                    {

                        // A return of 0 means success; only then is the selection cleared and the
                        // list reloaded.
                        if (this.m_db.RemoveInventario(m_NrInvSel, 0) == 0)
                        {
                            TI_PDA.MsgBox.ShowMsgBox.Show("Nº de Inventário removido.");
                            this.m_NrInvSel = 0;
                            RefreshDtView();
                        }
                        else
                        {
                            TI_PDA.MsgBox.ShowMsgBox.Show("Erro ao apagar o Inventário.");
                        }
                    }
                    break;

                case "BtnCellEnviar":
                    // The list is reloaded only when sending returns 0; otherwise it is left as it
                    // was.
                    if (Form_Sync.SendInventario(this, this.m_db, this.m_NrInvSel) == 0)
                        RefreshDtView();
                    break;
                
                

            }

        }

        /// <summary>
        /// Assinala os Botoes do tabBar para criar um novo inventário.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            // A negative SelectedIndex means no item is selected; returning here avoids indexing
            // Items with -1.
            if (this.m_tBarWinMenuBottom.SelectedIndex < 0)
                return;

            switch (this.m_tBarWinMenuBottom.Items[this.m_tBarWinMenuBottom.SelectedIndex].Name)
            {
                // Caso for premindo novo, cria um inventario novo.
                case "m_newInv":
                    if (TI_PDA.MsgBox.ShowMsgBox.ShowQuest("Deseja efectuar a importação de um novo Inventário do BelsaVia?") == DialogResult.Yes)
                    {
                        // The import result is not checked, so the list is refreshed whether or
                        // not the import worked.
                        Form_Sync.ImportInventario(this, this.m_db);
                        RefreshDtView();
                    }

                    break;
                // abre o teclado
                case "m_tBarItem_Keyboard":
                    // m_isKeyBoardOn comes from the base form and toggles between hiding and
                    // showing the keyboard.
                    if (this.m_isKeyBoardOn) this.HideKeyboard();
                    else this.ShowKeyboard();

                    break;
            }

        }

        /// <summary>
        /// Evento do Form quando o mesmo é fechado.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_ListaInventarios_Closing_1(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closes the connection opened in Form_ListaInventarios_Load.
            this.m_db.CloseConnection();
        }

        /// <summary>
        /// Limpa os recursos que estejam sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário liberar recursos; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Templates are added in order, so index 0 is "Normal" and index 1 is "Selected";
        /// SelectedTemplateIndex = 1 makes the active row use the 48-pixel template with the
        /// buttons. The ButtonCell Names are the strings m_advanceList_ButtonClick switches on, so
        /// renaming one disables its action.
        /// </summary>
        private void InitializeComponent()
        {
            Resco.Controls.AdvancedList.RowTemplate rowTemplate1 = new Resco.Controls.AdvancedList.RowTemplate();
            Resco.Controls.AdvancedList.TextCell textCell1 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.RowTemplate rowTemplate2 = new Resco.Controls.AdvancedList.RowTemplate();
            Resco.Controls.AdvancedList.TextCell textCell2 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.ButtonCell buttonCell1 = new Resco.Controls.AdvancedList.ButtonCell();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_ListaInventarios));
            Resco.Controls.AdvancedList.ButtonCell buttonCell2 = new Resco.Controls.AdvancedList.ButtonCell();
            Resco.Controls.AdvancedList.ButtonCell buttonCell3 = new Resco.Controls.AdvancedList.ButtonCell();
            this.m_advanceList = new Resco.Controls.AdvancedList.AdvancedList();
            base.SuspendLayout();
            this.m_advanceList.BackColor = System.Drawing.Color.Black;
            this.m_advanceList.DataRows.Clear();
            this.m_advanceList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_advanceList.GridColor = System.Drawing.Color.DimGray;
            this.m_advanceList.Location = new System.Drawing.Point(0, 0);
            this.m_advanceList.Name = "m_advanceList";
            this.m_advanceList.SelectedTemplateIndex = 1;
            this.m_advanceList.ShowScrollbar = false;
            this.m_advanceList.Size = new System.Drawing.Size(240, 320);
            this.m_advanceList.TabIndex = 7;
            rowTemplate1.BackColor = System.Drawing.Color.Gainsboro;
            textCell1.Anchor = System.Windows.Forms.AnchorStyles.None;
            textCell1.CellSource.ColumnName = "NrInv";
            textCell1.FormatString = "Nr. Invent.: {0}";
            textCell1.Location = new System.Drawing.Point(3, 2);
            textCell1.Name = "TextCellNrInvent";
            textCell1.SelectedBackColor = System.Drawing.Color.Transparent;
            textCell1.SelectedForeColor = System.Drawing.Color.Transparent;
            textCell1.Size = new System.Drawing.Size(130, 16);
            textCell1.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            rowTemplate1.CellTemplates.Add(textCell1);
            rowTemplate1.Height = 20;
            rowTemplate1.Name = "Normal";
            rowTemplate2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            textCell2.Anchor = System.Windows.Forms.AnchorStyles.None;
            textCell2.CellSource.ColumnName = "NrInv";
            textCell2.FormatString = "Nr. Invent.:{0}";
            textCell2.Location = new System.Drawing.Point(3, 2);
            textCell2.Name = "TextCellNrInvent";
            textCell2.SelectedBackColor = System.Drawing.Color.Transparent;
            textCell2.SelectedForeColor = System.Drawing.Color.Transparent;
            textCell2.Size = new System.Drawing.Size(130, 16);
            textCell2.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            buttonCell1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            buttonCell1.AutoResizeImage = true;
            buttonCell1.AutoTransparent = true;
            buttonCell1.BorderColor = System.Drawing.Color.Transparent;
            buttonCell1.ImageAlignment = Resco.Controls.AdvancedList.Alignment.BottomRight;
            buttonCell1.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell1.ImageDefault")));
            buttonCell1.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell1.ImagePressed")));
            buttonCell1.Location = new System.Drawing.Point(210, 19);
            buttonCell1.Name = "BtnCellApagar";
            buttonCell1.PressedBackColor = System.Drawing.Color.Transparent;
            buttonCell1.PressedBorderColor = System.Drawing.Color.Transparent;
            buttonCell1.PressedForeColor = System.Drawing.Color.Transparent;
            buttonCell1.Selectable = true;
            buttonCell1.Size = new System.Drawing.Size(24, 24);
            buttonCell1.TextAlignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            buttonCell2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            buttonCell2.AutoResizeImage = true;
            buttonCell2.AutoTransparent = true;
            buttonCell2.BorderColor = System.Drawing.Color.Transparent;
            buttonCell2.ImageAlignment = Resco.Controls.AdvancedList.Alignment.BottomRight;
            buttonCell2.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell2.ImageDefault")));
            buttonCell2.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell2.ImagePressed")));
            buttonCell2.Location = new System.Drawing.Point(20, 21);
            buttonCell2.Name = "BtnCellEditar";
            buttonCell2.PressedBackColor = System.Drawing.Color.Transparent;
            buttonCell2.PressedBorderColor = System.Drawing.Color.Transparent;
            buttonCell2.PressedForeColor = System.Drawing.Color.Transparent;
            buttonCell2.Selectable = true;
            buttonCell2.Size = new System.Drawing.Size(24, 24);
            buttonCell2.TextAlignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            buttonCell3.AutoResizeImage = true;
            buttonCell3.AutoTransparent = true;
            buttonCell3.BorderColor = System.Drawing.Color.Transparent;
            buttonCell3.ImageAlignment = Resco.Controls.AdvancedList.Alignment.BottomRight;
            buttonCell3.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell3.ImageDefault")));
            buttonCell3.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell3.ImagePressed")));
            buttonCell3.Location = new System.Drawing.Point(112, 19);
            buttonCell3.Name = "BtnCellEnviar";
            buttonCell3.PressedBackColor = System.Drawing.Color.Transparent;
            buttonCell3.PressedBorderColor = System.Drawing.Color.Transparent;
            buttonCell3.PressedForeColor = System.Drawing.Color.Transparent;
            buttonCell3.Selectable = true;
            buttonCell3.Size = new System.Drawing.Size(24, 24);
            buttonCell3.TextAlignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            rowTemplate2.CellTemplates.Add(textCell2);
            rowTemplate2.CellTemplates.Add(buttonCell1);
            rowTemplate2.CellTemplates.Add(buttonCell2);
            rowTemplate2.CellTemplates.Add(buttonCell3);
            rowTemplate2.Height = 48;
            rowTemplate2.Name = "Selected";
            this.m_advanceList.Templates.Add(rowTemplate1);
            this.m_advanceList.Templates.Add(rowTemplate2);
            this.m_advanceList.TouchScrolling = true;
            this.m_advanceList.ButtonClick += new Resco.Controls.AdvancedList.ButtonEventHandler(this.m_advanceList_ButtonClick);
            base.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            base.ClientSize = new System.Drawing.Size(240, 320);
            base.ControlBox = false;
            base.Controls.Add(this.m_advanceList);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            base.Location = new System.Drawing.Point(0, 0);
            base.MinimizeBox = false;
            base.Name = "Form_ListaInventarios";
            this.Text = "Edita Documentos";
            base.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            base.Load += new System.EventHandler(this.Form_ListaInventarios_Load);
            base.Closing += new System.ComponentModel.CancelEventHandler(this.Form_ListaInventarios_Closing_1);
            base.ResumeLayout(false);
        }
    }
}
