using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.ComponentModel;

using TI_PDA.Util;
using TI_PDA.BD;
using TI_PDA.BD.Queries;
using TI_PDA.TI_Grid;
using TI_PDA.MsgBox;
using TI_PDA.SolmeRa.KeyBoard;
using TI_PDA.TI_MaskedTextBox_Extention;
using MelnoVex.BD;
using Resco.Controls.SmartGrid;


namespace MelnoVex.Forms
{
    /// <summary>
    /// Inventariação de Artigos.
    /// A rotina entra em loop selectivo de introdução de Artigos.
    /// A seguir é activada a introdução de QTD's, acertar Obs's, enfim
    /// acções que facilitem o modo de presenter as linhas.
    /// A Grid é a âncora inicial, o controle de navegação.
    /// </summary>

    public class Form_RecInv : MelnoVex.Forms.Form_Base
    {
        /// <summary>
        /// Opened in Form_Load and closed in Form_RecInv_Closing.
        /// </summary>
        BDGest m_db = new BDGest(PDARegistry.GetFullDBPath());
        short m_nrInv;                  //nr do inventário
        short m_nxtIrLine;              //para inserir contagens anteriores
        bool m_knownArt;                //Artigo da BD
        FTBLArt_UnL m_itAU = null;      //Item com a info do artigo
        FTBLRecInv m_itIv = null;       //Item com info do inventário,caso exista, por exemplo, em caso de reintrodução
        bool m_ctrlLotes;
        bool m_ctrlQtdAlt;
        bool m_ctrlNrSerie;
        bool m_ctrlDtVal;

        const string m_Agr = "Agr";

        private System.ComponentModel.IContainer components = null;
        private Resco.Controls.CommonControls.TabControl m_tabPrincipal;
        private Resco.Controls.CommonControls.TabPage m_tabPage_Lct;
        private Resco.Controls.CommonControls.TabPage m_tabPage_Obs;
        private System.Windows.Forms.Label m_lbl_Obs;
        private TI_SmartGrid m_TIsg;
        private System.Windows.Forms.ContextMenu m_GridCtxtMnu_Opc;
        private System.Windows.Forms.MenuItem m_cmnu_PesqArtigos;
        private System.Windows.Forms.Panel m_Panel_lbl;
        private System.Windows.Forms.Label m_lbl_design;
        private System.Windows.Forms.Label m_lbl_valor;
        private System.Windows.Forms.TextBox m_tBox_Obs;
        private Resco.Controls.OutlookControls.ToolTip m_ToolTip;
        private System.Windows.Forms.TextBox m_tBox_Lanc;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem m_cmnu_Inv;
        private System.Windows.Forms.MenuItem m_cmnu_InvSend;
        private System.Windows.Forms.MenuItem m_cmnu_Reg;
        private System.Windows.Forms.MenuItem m_cmnu_RegAgr;
        private System.Windows.Forms.MenuItem m_cmnu_RegObs;
        private System.Windows.Forms.MenuItem m_cmnu_RegRem;
        private System.Windows.Forms.MenuItem menuItem5;
        private Resco.Controls.SmartGrid.Style Header;
        private Resco.Controls.SmartGrid.Style Qtd;
        private Resco.Controls.SmartGrid.Style CodArt_Lote;
        private Resco.Controls.SmartGrid.Style Qtd_neg;

        /// <param name="nrinv">número do inventário</param>
        public Form_RecInv(short nrinv) :
            base(String.Format("Inventariação {0}", nrinv), false)
        {
            InitializeComponent();

            InitComponent();

            //Alterar a Menubar
            m_tBarWinMenuBottom.Items[0].Name = "m_optMenu";
            m_tBarWinMenuBottom.Items[0].Text = "Opções";

            this.m_nrInv = nrinv;

            m_TIsg.Rows.SetHeight(18);
            
            //Set the Max.length para o campo de texto da grelha
            m_TIsg.EditingTextBox.MaxLength = 29;

            m_TIsg.EditingTextBox.GotFocus += new EventHandler(m_TIsg_EditingTextBox_GotFocus);
            //Manipular o picking de códigos. Evitar que haja um reordenamento das rows da grelha. Tocar novamente
            //no mesmo artigo deverá manifestar nova necessidade de repetir a contagem do artigo. Já se dispõe dos artigos por agregação
            //para inspeccionar a informação
            m_TIsg.EditingTextBox.KeyPress += new KeyPressEventHandler(m_TIsg_EditingTextBox_KeyPress);
        }

        void InitComponent()
        {
            SuspendLayout();

            // Each call moves a control to index 0. The final order starts with the tab control,
            // then the bottom bar, then the top bar.
            this.Controls.SetChildIndex(this.m_tBarWinMenuTop, 0);
            this.Controls.SetChildIndex(this.m_tBarWinMenuBottom, 0);
            this.Controls.SetChildIndex(this.m_tabPrincipal, 0);

            ResumeLayout(false);
        }

        void HidTabs(Resco.Controls.CommonControls.TabPage tp)
        {
            m_tabPrincipal.TabPages.Remove(tp);
        }

        void ClearLabels()
        {
            m_lbl_design.Text = "";
            m_lbl_valor.Text = "";
            m_tBox_Lanc.Text = "";
        }

        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            if (this.m_tBarWinMenuBottom.SelectedIndex < 0)
                return;

            switch (this.m_tBarWinMenuBottom.Items[this.m_tBarWinMenuBottom.SelectedIndex].Name)
            {
                case "m_optMenu":
                    if (m_tabPrincipal.SelectedTab.Equals(this.m_tabPage_Lct))
                        ShowContextMenu(m_tabPage_Lct.Name);
                    break;
                case "m_tBarItem_Back":
                    break;
                case "m_tBarItem_Keyboard":
                    if (this.m_isKeyBoardOn)
                    {
                        HideKeyboard();

                        //Restaurar a altura da(s) celulas
                        m_TIsg.TopmostRowIndex = 0;
                        m_TIsg.EnsureVisible(m_TIsg.ActiveRowIndex, m_TIsg.ActiveColumnIndex);

                        m_TIsg.Refresh();
                    }
                    else
                    {
                        if (m_tabPrincipal.SelectedTab.Equals(m_tabPage_Lct))
                        {
                            int curActRow = m_TIsg.ActiveRowIndex;
                            {
                                // A numeric keyboard is used when the quantity column is active.
                                if (m_TIsg.ActiveColumnIndex == m_TIsg.Columns["Qtd"].Index)
                                    m_PnKeyboard.ChangeToNumeric();
                            }

                            ShowKeyboard();

                            // While the keyboard is shown the active row is scrolled to the top of
                            // the grid.
                            m_TIsg.Rows.SetHeight(curActRow, 18);
                            m_TIsg.TopmostRowIndex = curActRow;
                            m_TIsg.Refresh();
                        }
                        else
                            ShowKeyboard();
                    }
                    break;
            }
        }

        void ShowContextMenu(string tabName)
        {
            switch (tabName)
            {
                case "m_tabPage_Lct":
                    SetContextMenu();
                    break;
            }
        }

        void SetContextMenu()
        {
            int MenuBarX = m_tBarWinMenuBottom.Location.X;
            int fHeight = this.Height;
            int MenuBarHeight = m_tBarWinMenuBottom.Height;
            int mnuItemsCount = m_GridCtxtMnu_Opc.MenuItems.Count;

            // The menu is attached only while shown and detached right after, so the bar carries
            // no context menu otherwise.
            m_tBarWinMenuBottom.ContextMenu = m_GridCtxtMnu_Opc;
            m_tBarWinMenuBottom.ContextMenu.Show(m_tBarWinMenuBottom, new System.Drawing.Point(0, 25));
            m_tBarWinMenuBottom.ContextMenu = null;
        }

        //**************************************************
        //MANIPULAÇÃO DA(s) GRELHA(s)
        //**************************************************
        #region GRELHAS
        /// <summary>
        /// Eventos do Load do form
        /// </summary>
        private void Form_Load(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // On a failed connection the form closes before anything is loaded.
            if (m_db.OpenConnection() != (int)BDGest.DBOperationResult.DB_NO_ERROR)
            {
                m_db.CloseConnection();
                ShowMsgBox.ShowErr("Erro ao conectar a B.D.");
                Close();
                return;
            }

            // Seeds the counter for line numbers of lines added on this device. Known articles
            // take it negated, unknown articles take it as is, and each use increments it.
            m_nxtIrLine = m_db.GetTBLRecInvNextMaxAbsNrLinha();

            ClearLabels();

            InitGrelha();

            Cursor.Current = Cursors.Default;
        }

        void InitGrelha()
        {
            ConfigGrelha();

            LoadGrelha();
        }

        /// <summary>
        /// Load da informação para a grelha, de acordo com o nr. do inventário
        /// </summary>
        void LoadGrelha()
        {
            m_TIsg.Rows.Clear();

            LoadData(SELECT_Queries.GetTBL_ArtANDTBL_RecInv(Convert.ToInt32(m_nrInv), true, true));

            // The empty insertion row always follows the loaded data rows.
            m_TIsg.AddNewRow();
            ActivateInsertionCell("CodArt");
        }

        void LoadData(string qry)
        {
            SqlCeDataReader rd = m_db.ExecReaderQuery(qry, true);

            m_TIsg.BeginInit();

            while (rd.Read())
            {
                Row r = new Row(new Mapping(m_TIsg.RowMapping));

                for (int i = 0; i < m_TIsg.Columns.Count; i++)
                {
                    // Agr is never read from the reader; it is derived from Flags. Flags 4 (bit 2)
                    // gives "T"; Flags 8 (bit 3 only) gives "F".
                    if (m_TIsg.RowMapping[i].Equals(m_Agr))
                    {
                        int flags = System.Convert.ToInt32(rd["Flags"]);

                        bool controlaLote = MyUtil.GetBit(flags, 0);
                        bool controlaDtVal = MyUtil.GetBit(flags, 1);
                        bool controlaNrSerie = MyUtil.GetBit(flags, 2);

                        if (controlaLote || controlaDtVal || controlaNrSerie)
                            r[m_Agr] = "T";
                        else
                            r[m_Agr] = "F";
                    }
                    else
                        r[m_TIsg.RowMapping[i]] = rd[m_TIsg.RowMapping[i]];
                }

                r.Height = m_TIsg.RowHeight;

                m_TIsg.Rows.Add(r);
            }

            m_TIsg.EndInit();
        }
        
        void ActivateInsertionCell(string colName)
        {
            m_TIsg.ActivateCell(m_TIsg.Rows.Count - 1, m_TIsg.Columns[colName].Index);
        }

        void ConfigGrelha()
        {
            // The mapping is cleared while columns are added and set again once they all exist.
            m_TIsg.RowMapping = null;

            //Nota: A coluna, Agr, que é mapeada para a grelha é uma coluna virtual. Não existe na tabela
            string[] columns = new string[] { "CodArt", "NrLinha", "AI_Art", "Exist", "ExistAlt", "Qtd", "QtdAlt", "Obs", "Design", "Preco", "AI_Inv", m_Agr };

            m_TIsg.ColumnHeaderHeight = 30;

            for (int i = 0; i < columns.Length; i++)
            {
                double htmp;

                switch (columns[i])
                {
                    case "CodArt":
                        // Only CodArt and Qtd get a nonzero width value. The other columns carry
                        // values that SetRowContent writes and GetRowContent reads.
                        htmp = 0.7;
                        break;
                    case "Qtd":
                        htmp = 0.3;
                        break;
                    default:
                        htmp = 0;
                        break;
                }

                m_TIsg.AddColumn(columns[i], htmp, EditMode.TextEdit, CellEditType.Overlapped);
            }

            m_TIsg.RowMapping = columns;

            for (int i = 0; i < columns.Length; i++)
            {
                switch (columns[i])
                {
                    case "CodArt":
                        m_TIsg.SetColumnStyle(m_TIsg.RowMapping[i], "Header", "CodArt_Lote", "CodArt_Lote", "CodArt_Lote");
                        break;
                    case "Qtd":
                        m_TIsg.SetColumnStyle(m_TIsg.RowMapping[i], "Header", "Qtd", "Qtd", "Qtd");
                        break;
                    default:
                        m_TIsg.SetColumnStyle(m_TIsg.RowMapping[i], "Header", "Qtd", "Qtd", "Qtd");
                        break;
                }
            }
        }
        #endregion

        private void Form_RecInv_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            m_db.CloseConnection();
        }

        public void SetLabels(FTBLArt_UnL item, bool showPrice)
        {
            SetLabels(item.Design, item.Preco, showPrice);
        }

        public void SetLabels(string design, double price, bool showPrice)
        {
            m_lbl_design.Text = string.IsNullOrEmpty(design) ? "" : design;
            // When showPrice is false the price label keeps its previous text. ClearLabels is what
            // empties it.
            if (showPrice)
            {
                //Mostrar o preço, entre outras situações de controlo de stocks
                //para quando da inventariação se recorrer a este módulo.
                m_lbl_valor.Text = String.Format("{0:0.00}€", price);
            }
        }

        //**************************************************
        //EVENTOS DA MANIPULAÇÃO DO GRELHA
        //**************************************************
        #region EVENTOS DE CTRLO DA GRID
        /// <summary>
        /// Evento da realização da edição das células da Grid.
        /// </summary>
        private void m_TIsg_TextBoxEdit(object sender, TextBoxEditEventArgs e)
        {
            switch (m_TIsg.CellEvent)
            {
                case TxtBoxEvtType.Delete:
                    e.Cancel = true;
                    break;
                case TxtBoxEvtType.Nothing:
                    //Apenas colocar a célula activa em modo leitura
                    e.Cancel = true;
                    break;
                case TxtBoxEvtType.Insertion:
                    InsertIntotGrid(e);
                    break;
                case TxtBoxEvtType.Update:
                    InsertIntotGrid(e);
                    break;
                default:
                    e.Cancel = true;
                    break;
            }
        }

        /// <summary>
        /// Este contorlo do form, numa primeira instância compreende a localização dos dados
        /// na base de dados, pelo que o (process)info será de acordo com: código do artigo
        /// ou apenas a qtd. Isto depois de ser analisada pelas subs-rotinas internas
        /// </summary>
        void InsertIntotGrid(TextBoxEditEventArgs e)
        {
            //Neste ponto o campo de texto está activo para o artigo, apenas se fizer efectivamente
            //uma leitura na célula que contém o código do artigo será activada a callback que manipula
            //quer o código de artigo quer a informação de qtd's a nível da BD. A informação no texto da grelha
            //manifesta algum atraso, pelo que se manipula a informação directamente na BD
            if (e.Cell.Column.Name == "CodArt")
                ProcessInfoToInsert(e);
            else
            {
                if (m_knownArt)
                    InsertKnowArt(e);
            }
        }
        
        /// <summary>
        /// Evento de processamento de completar tecla: ENTER (ou equivalente digital).
        /// O LEITOR DE BARRAS ENTRA NESTE MODULO
        /// Todas as operações passam por este módulo, excepto algumas operações extraordinárias.
        /// Este ponto prende-se com a identificação do artigo, caso exista; a identificação a fazer 
        /// na discriminação da quantidade (apenas a alteração, é sempre uma alteração, até mesmo quando
        /// insere as qtds com as datas e lotes e ou nº série) não passa por aqui.
        /// </summary>
        void ProcessInfoToInsert(TextBoxEditEventArgs e)
        {
            // An empty code cancels the entry and returns to the insertion cell.
            if (string.IsNullOrEmpty(e.NewText))
            {
                e.Cancel = true;
                CancelLanc();
                return;
            }

            //Informação do artigo. Nota: a qtd está abstraída no retorno da query
            m_itAU = m_db.GetArtInfo(e.NewText);

            //Artigo não existe e o código excede o tamanho permitido
            if (m_itAU == null && e.NewText.Length > 18)
            {
                // Only unknown codes are limited to 18 characters. A code found in the database is
                // accepted up to the editor's 29.
                ShowMsgBox.Show("Código inválido. Tamanho max. permitido: " + 18);
                e.Cancel = true;
                CancelLanc();
                return;
            }

            // When no dialog handles the article this stays true after the method returns. That
            // routes the next edit of the quantity cell to InsertKnowArt.
            m_knownArt = (m_itAU != null);

            if (m_knownArt)
            {
                //Informação sobre o artigo introduzido no inventário
                m_itIv = m_db.GetRecInvInfo(m_itAU.AI_Art, m_nrInv);

                if (m_itIv == null)
                {
                    if (ShowMsgBox.ShowQuest(string.Format("Artigo {0} não está a ser inventariado.Adicionar ao inventário", e.NewText)) == DialogResult.No)
                    {
                        e.Cancel = true;
                        CancelLanc();
                        ResetItemInfo();
                        return;
                    }
                    
                    //Inserir na BD a linha
                    m_itIv = new FTBLRecInv(-1, Convert.ToInt32(m_itAU.AI_Art), m_nrInv,
                        (short)(-1 * m_nxtIrLine++), 0.0, 0, 0.0, 0, "");

                    // The line is stored with a negative NrLinha until a quantity is accepted.
                    // AI_Inv comes back from the insert.
                    m_itIv.AI_Inv = m_db.InsertIntoTblInv(m_itIv, false);
                }

                // A positive NrLinha means a count already exists. On the plain quantity path the
                // next value is added to it.
                if (m_itIv.NrLinha > 0)
                {
                    if (ShowMsgBox.ShowQuest(string.Format("Artigo [{0}], actualizar Qtd?", e.NewText)) == DialogResult.No)
                    {
                        e.Cancel = true;
                        CancelLanc();
                        ResetItemInfo();
                        return;
                    }
                }

                //Alerta de controlo
                m_ctrlLotes = MyUtil.GetBit(m_itAU.Flags, 0);
                // Bit 0 feeds m_ctrlLotes, bit 1 m_ctrlDtVal, bit 2 m_ctrlNrSerie and bit 3
                // m_ctrlQtdAlt. Only bits 0 to 2 make the Agr column "T".
                m_ctrlNrSerie = MyUtil.GetBit(m_itAU.Flags, 2);
                m_ctrlQtdAlt = MyUtil.GetBit(m_itAU.Flags, 3);
                m_ctrlDtVal = MyUtil.GetBit(m_itAU.Flags, 1);

                SetLabels(m_itAU, false);

                // Logistic units are checked first, then lot, expiry and serial, then alternative
                // quantity. An article with several flags gets only the first matching dialog. If
                // none applies, e.Cancel stays false and the item state is kept, so the quantity
                // edit that follows reaches InsertKnowArt.
                if (m_itAU.CodUnL != null)
                {
                    ProcessArtWithUnL(e);
                    return;
                }

                if (m_ctrlNrSerie || m_ctrlLotes || m_ctrlDtVal)
                {
                    ProcessArtWithAgr(e);
                    return;
                }

                if (m_ctrlQtdAlt)
                {
                    ProcessArtWithQtdAlt(e);
                    return;
                }
            }
            else
                ProcessUnknownArt(e);
        }

        /// <summary>
        /// Evento de processamento de completar tecla: ENTER (ou equivalente digital):
        /// Código do Artigo é Conhecido!
        /// Nota: Essencial, informação abstraida tem de estar no campo da qtd
        /// para alteração. A alteração efectua-se sobreponto no original. Normalmente
        /// este ponto é indicado quando a origem conta apenas a quantidade ou processa
        /// conferências a nível de preço, rejeitando a verificação da quantidade
        /// </summary>
        void InsertKnowArt(TextBoxEditEventArgs e)
        {
            if (m_itAU == null)
                return;

            try
            {
                // Set before the conversion, so the cell leaves edit mode even when the text is
                // not a number and the catch below runs.
                e.Cancel = true;            //Colocar a célula em estado de leitura de imediato

                //Validar a input
                double qtdIv = convert.ToDouble(e.NewText);

                // A negative NrLinha marks a line that was added to the inventory but never
                // counted. Here the entered value replaces the quantity instead of being added.
                if (m_itIv.NrLinha < 0)
                {
                    //registo novo
                    if (qtdIv < 0 || qtdIv > 999999.999)
                    {
                        string msgErrQtdInv = "Qtd inválida!Inserir novo valor?";
                        if (ShowMsgBox.ShowQuest(msgErrQtdInv) == DialogResult.Yes)
                        {
                            // Returning without ResetItemInfo keeps m_itAU and m_itIv. The next
                            // quantity typed then applies to the same line.
                            return;
                        }
                        else
                        {
                            //Não corrigir a qtd. O user pretende sair do módulo
                            CancelLanc();
                            ResetItemInfo();
                            return;
                        }
                    }
                    else
                    {
                        // Flipping the sign marks the line as counted. A later scan of the same
                        // article asks to update and adds to this quantity.
                        m_itIv.NrLinha *= -1;
                        m_itIv.Qtd = qtdIv;

                        if (m_db.Update_TBL_RecInv(m_itIv) != -1)
                            InsertNewRowContent(m_itAU.GetArt(), m_itIv);
                        else
                            CancelLanc();
                    }
                }
                else
                {
                    // A positive NrLinha means the article already has a count, so the entered
                    // value is added to it. Stored 5 and entered 3 gives 8; entered -2 gives 3. A
                    // negative entry can lower a count as long as the total stays within 0 to
                    // 999999.999.
                    double qtdTotal = (qtdIv + m_itIv.Qtd);
                    string msgQtdIv = String.Format("Qtd anterior: {0}\nQtd actual: {1}\n", m_itIv.Qtd, qtdTotal);
                    if (ShowMsgBox.ShowQuest(msgQtdIv + "\nConfirma?") == DialogResult.No)
                        return;

                    // The total is shown for confirmation before it is range checked.
                    if (qtdTotal < 0 || qtdTotal > 999999.999)
                    {
                        // On Yes the item state is kept for a retry on the same line. On No,
                        // CorrigirQtd cancels the entry and clears the state.
                        CorrigirQtd();
                        return;
                    }                        

                    m_itIv.Qtd = qtdTotal;

                    if (m_db.Update_TBL_RecInv(m_itIv) != -1)
                        UpdateLanc(m_itAU.GetArt(), m_itIv);
                    else
                    {
                        ShowMsgBox.Show(String.Format("Erro ao actualizar o artigo [{0}]", m_itAU.CodArt));
                        CancelLanc();
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMsgBox.ShowErr(ex.Message);
            }
            
            ResetItemInfo();
        }

        int CorrigirQtd()
        {
            string msgErrQtdInv = "Qtd inválida!\nInserir novo valor?";
            if (ShowMsgBox.ShowQuest(msgErrQtdInv) == DialogResult.Yes)
            {
                return 0;
            }
            else
            {
                CancelLanc();
                ResetItemInfo();
                return -1;
            }
        }

        /// <summary>
        /// Evento de processamento de rejeição da tecla: ENTER (ou equivalente digital).
        /// Icidência em artigos não existentes na BD.
        /// Nota: é propício a erros de que nem sempre é detectado duplicação de código,
        /// entre outras incongruências
        /// </summary>
        void ProcessUnknownArt(TextBoxEditEventArgs e)
        {
            // Code and description both start as the typed text.
            FTBLArt itemnkArt = new FTBLArt(m_db.GetNewIrregularIdArt(), e.NewText, e.NewText, 0, 0.0, 0.0);

            FTBLRecInv itemnkInv = new FTBLRecInv(-1, Convert.ToInt32(itemnkArt.AI_Art), m_nrInv, m_nxtIrLine++, 0.0, 0, 0.0, 0, "");

            e.Cancel = true;

            //Inserir a descrição
            if (ShowMsgBox.ShowQuest(string.Format("Artigo [{0}] desconhecido!\nInserir descrição do artigo e a quantidade?", e.NewText)) == DialogResult.Yes)
            {
                using (Form_QtdObsIrrArt f = new Form_QtdObsIrrArt(itemnkArt, itemnkInv, m_db))
                {
                    f.ShowDialog();

                    // AI_Inv stays -1 unless the dialog stored the line. A cancelled dialog hands
                    // its line number back by decrementing the counter.
                    if (itemnkInv.AI_Inv != -1)
                    {
                        InsertNewRowContent(itemnkArt, itemnkInv);
                    }
                    else
                    {
                        CancelLanc();
                        m_nxtIrLine--;
                    }
                }
            }
            else
                CancelLanc();

            ResetItemInfo();
        }
        
        void ProcessArtWithQtdAlt(TextBoxEditEventArgs e)
        {
            e.Cancel = true;

            // The line is marked as counted before the dialog, which works on m_itIv directly.
            if (m_itIv.NrLinha < 0)
                m_itIv.NrLinha *= -1;

            using (Form_QtdAlt f = new Form_QtdAlt(m_itIv, m_db))
            {
                f.ShowDialog();
                
                // The grid row is rebuilt from whatever m_itIv holds after the dialog, even when
                // nothing was changed.
                UpdateLanc(m_itAU.GetArt(), m_itIv);
            }
            
            ResetItemInfo();
        }
        
        void ProcessArtWithAgr(TextBoxEditEventArgs e)
        {
            e.Cancel = true;

            if (m_itIv.NrLinha < 0)
                m_itIv.NrLinha *= -1;

            using (Form_AgrLinha f = new Form_AgrLinha(m_itAU, m_itIv, m_db, false))
            {
                f.ShowDialog();
                // ExisteAgr decides whether the line is saved and shown as counted.
                if (f.ExisteAgr)
                {
                    m_db.Update_TBL_RecInv(m_itIv);
                    UpdateLanc(m_itAU.GetArt(), m_itIv);
                }
                else
                {
                    CancelLanc();
                    //Eliminar o artigo da grelha, porque a info de agregação foi alterada
                    //e não cumpre com o requisito de validação.
                    //A eliminação do artigo da grid apenas pode proceder se não existam datas ou lotes ou nº série,
                    //ou seja, este ponto processa a informação que rejeitou um registo, pelo que se for caso disso, de inserção
                    //procede-se à eliminação do mesmo na grelha, pois ficou sem informação de contagem
                    int selrow = m_TIsg.FindDataInActiveColumn(m_itAU.CodArt, m_TIsg.Columns["CodArt"].Index);
                    if (selrow != -1)
                    {
                        // Only a line left with no quantity is reset and taken off the grid. A
                        // nonzero count keeps its row even without aggregation data.
                        if (m_itIv.Qtd == 0)
                        {
                            if (m_db.ResetRecInv(m_nrInv, m_itIv.AI_Inv, true) == (int)BDGest.DBOperationResult.DB_NO_ERROR)
                                m_TIsg.Rows.RemoveAt(selrow);
                        }
                    }
                    m_TIsg.Refresh();
                }
            }

            ResetItemInfo();
        }
        
        void ProcessArtWithUnL(TextBoxEditEventArgs e)
        {
            e.Cancel = true;

            //Percurso definido:
            //  Introdução das Unidades Logísticas
            //  Conversão da Unidade do Artigo para a Unidade Base
            //  Preencher os detalhes de agregação de informação, se for o caso
            short prevNrLinha = m_itIv.NrLinha;

            // prevNrLinha was taken before this sign flip, so a positive value means the line had
            // been counted before the dialog opened.
            if (m_itIv.NrLinha < 0)
                m_itIv.NrLinha *= -1;

            using (Form_UnL f = new Form_UnL(m_itAU, m_itIv, m_db))
            {
                f.ShowDialog();

                //Se a qtd anteriorvalida mantém-se o registo associado, parte do resgisto
                //de contagem, mantem-se emcontroloda inserção de registos
                if (m_itIv.Qtd > 0)
                    UpdateLanc(m_itAU.GetArt(), m_itIv);
                else
                {
                    // A quantity of zero or less after the dialog drops the line. The stored count
                    // is reset only if it had been counted before, and the grid row is removed
                    // either way.
                    if (prevNrLinha > 0)
                    {
                        //Esta rotina não permite a introdução de registo em detrimento do utilizado, eliminar o mesmo caso
                        //estivesse contabilizado
                        m_db.ResetRecInv(m_nrInv, m_itIv.AI_Inv, true);
                    }
                    //Eliminar o artigo da grelha, porque a info de agregação foi alterada
                    //e não cumpre com o requisito de validação.
                    //A eliminação do artigo da grid apenas pode proceder se não existam datas ou lotes ou nº série,
                    //ou seja, este ponto processa a informação que rejeitou um registo, pelo que se for caso disso, de inserção
                    //procede-se à eliminação do mesmo na grelha, pois ficou sem informação de contagem
                    int selrow = m_TIsg.FindDataInActiveColumn(m_itAU.GetArt().CodArt, m_TIsg.Columns["CodArt"].Index);
                    if (selrow != -1)
                        m_TIsg.Rows.RemoveAt(selrow);
                    m_TIsg.Refresh();
                    CancelLanc();
                }
            }

            ResetItemInfo();
        }
        
        #endregion
        /// <summary>
        /// Código de evento de alteração do TxtBox da linha de artigos inventariado
        /// através da Grid. O algoritmo é restritivo a linhas preenchidas. existentes na base de dados
        /// Todas as inserções de Obs são efectuadas por este algoritmo.
        /// </summary>
        private void m_tBox_Lanc_KeyUp(object sender, KeyEventArgs e)
        {
            int curRow = m_TIsg.ActiveRowIndex;
            string lastObs = m_TIsg.Rows[curRow]["Obs"].ToString();

            if (e.KeyCode == Keys.Enter)
            {
                // The note is stored only when it changed. The grid cell is updated only after the
                // database update succeeds.
                if (m_tBox_Lanc.Text != lastObs)
                {
                    try
                    {
                        FTBLRecInv itiv = GetRowContent(curRow);
                        itiv.Obs = m_tBox_Lanc.Text;

                        if (m_db.Update_TBL_RecInv(itiv) == (int)BDGest.DBOperationResult.DB_NO_ERROR)
                            m_TIsg.Rows[curRow]["Obs"] = m_tBox_Lanc.Text;
                    }
                    catch (Exception ex)
                    {
                        ShowMsgBox.ShowErr(ex.Message);
                    }
                }

                m_TIsg.EditingTextBox.Focus();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // If the box is read-only or the user declines, it is made editable again instead.
                if (m_tBox_Lanc.ReadOnly == false && ShowMsgBox.ShowQuest("Cancelar a observação da linha") == DialogResult.Yes)
                {
                    m_tBox_Lanc.Text = lastObs;
                    m_TIsg.EditingTextBox.Focus();
                }
                else
                    m_tBox_Lanc_Prompt();
            }
        }

        void m_tBox_Lanc_Prompt()
        {
            m_tBox_Lanc_Prompt("");
        }

        void m_tBox_Lanc_Prompt(string obsLanc)
        {
            m_tBox_Lanc.ReadOnly = false;
            m_tBox_Lanc.BorderStyle = BorderStyle.FixedSingle;
            // An empty value keeps the text already shown. The caret goes to the end.
            if (!String.IsNullOrEmpty(obsLanc)) 
                m_tBox_Lanc.Text = obsLanc;
            m_tBox_Lanc.Focus();
            m_tBox_Lanc.SelectionStart = m_tBox_Lanc.Text.Length;
        }

        private void m_tBox_Lanc_LostFocus(object sender, EventArgs e)
        {
            // The note can only be edited between a prompt and the loss of focus.
            m_tBox_Lanc.ReadOnly = true;
            m_tBox_Lanc.BorderStyle = BorderStyle.None;
        }

        //**************************************************
        //MANIPULAÇÃO DO MENU CONTEXTUAL
        //**************************************************
        #region MENU CONTETUAL
        /// <summary>
        /// Evento activado no PopUp do menu contextual da Grid
        /// </summary>
        private void m_cmnu_Enviar_Click(object sender, EventArgs e)
        {
            if (Form_Sync.SendInventario(this, m_db, m_nrInv) == (int)BDGest.DBOperationResult.DB_NO_ERROR)
            {
                Cursor.Current = Cursors.WaitCursor;
                //Nota: Com taref. agendadas não se usa o método close, pq a informação de inv.
                //vai vir se do server, assim, como permanece o controle do sistema.
                //"Forçar" The reload
                LoadGrelha();

                // After the reload a single row is only the insertion row, so nothing is left to
                // count and the form closes.
                if (m_TIsg.Rows.Count <= 1)
                    this.Close();

                Cursor.Current = Cursors.Default;
            }
        }
        
        private void m_cmnu_AnularContagem_Click(object sender, EventArgs e)
        {
            // The last row is always the insertion row, so rIdx is the last data row. With 3 rows
            // (2 data plus insertion) rIdx is 1. A negative rIdx means there is no data row.
            int rIdx = m_TIsg.Rows.Count - 2;   //A última linha está sempre em modo de edição!Nota:Header row = -1!!!
            int row = m_TIsg.ActiveRowIndex;

            if (rIdx < 0)
            {
                ShowMsgBox.ShowErr("Índice " + m_TIsg.ActiveRowIndex + " inválido");
                return;
            }

            // Only data rows can be cancelled, never the insertion row.
            if (row >= 0 && row <= rIdx)
            {
                if (ShowMsgBox.ShowQuest("Tem a certeza que pretende anular a contagem do registo?") == DialogResult.No)
                    return;

                int opRes = -1;
                //Handle the info do TBLRecInv
                int ai_inv = System.Convert.ToInt32(m_TIsg.Rows[row]["AI_Inv"]);

                opRes = m_db.ResetRecInv(m_nrInv, ai_inv, true);

                //Map the code with the table results
                //opRes contém info. sobre a operação
                if (opRes == (int)BDGest.DBOperationResult.DB_NO_ERROR)
                {
                    // The insertion row is activated before the removal, so the active row is
                    // never the one removed. After RemoveAt it is still the last row.
                    m_TIsg.ActivateCell(rIdx + 1, m_TIsg.Columns["CodArt"].Index);
                    m_TIsg.Rows.RemoveAt(row);

                    //Limpar sempre que aparece a última linha de edição
                    ClearLabels();
                }
            }
        }        
            
        void m_cmnu_InsObsLanc_Click(object sender, EventArgs e)
        {
            m_tBox_Lanc_Prompt(m_TIsg.Rows[m_TIsg.ActiveRowIndex]["Obs"].ToString());
        }

        void m_cmnu_Consult_Click(System.Object sender, System.EventArgs e)
        {
            string str_codArt = "";
            using (Form_Artigos f = new Form_Artigos(true, "Nome"))
            {
                f.TipoPesquisa = (int)Form_Artigos.TpPesquisa.ShowArtEmInven;
                f.NrInventario = m_nrInv;
                f.ShowDialog();
                str_codArt = f.CodArt;
            }
            
            // Reloading puts the active cell back on the insertion row, which the check below
            // relies on.
            this.LoadGrelha();

            if (!String.IsNullOrEmpty(str_codArt))
            {
                if (m_TIsg.ActiveRowIndex == m_TIsg.Rows.Count - 1)
                {
                    // The chosen code goes through the same ENTER path as a scan, so every check
                    // in ProcessInfoToInsert applies to it.
                    m_TIsg.EditingTextBox.Text = str_codArt;
                    SolmeRaKeyboard.SendKey("ENTER");

                    m_TIsg.Refresh();
                }
            }
        }

        void m_cmnu_ContRecolha_Click(System.Object sender, System.EventArgs e)
        {
            if (m_TIsg.ActiveRowIndex != m_TIsg.Rows.Count - 1)
                ActivateInsertionCell("CodArt");
        }

        void m_cmnu_VerAgr_Click(System.Object sender, System.EventArgs e)
        {
            int active_idx = m_TIsg.ActiveRowIndex;

            FTBLArt_UnL item = m_db.GetArtInfo(m_TIsg.Rows[active_idx]["CodArt"].ToString());
            FTBLRecInv item2 = m_db.GetRecInvInfo(item.AI_Art, m_nrInv);

            using (MelnoVex.Forms.Form_AgrLinha f = new Form_AgrLinha(item, item2, m_db, true))
            {
                f.ShowDialog();
            }
        }

        #endregion
        /// <summary>
        /// Inicialização do PopUp
        /// </summary>
        void InitGridContextMenu()
        {
            m_cmnu_InvSend.Enabled = false;
            m_cmnu_Reg.Enabled = false;
            m_cmnu_RegRem.Enabled = false;
            m_cmnu_RegObs.Enabled = false;
            m_cmnu_RegAgr.Enabled = false;
            m_cmnu_PesqArtigos.Enabled = false;
        }

        /// <summary>
        /// Activação das selecções para o menu contextual no PopUp
        /// </summary>
        private void m_GridContextMenu_Opcoes_Popup(object sender, EventArgs e)
        {
            // Index of the insertion row, which also equals the number of data rows. A value of 0
            // means only the insertion row exists.
            int recorrows = m_TIsg.Rows.Count - 1;
            InitGridContextMenu();

            m_cmnu_PesqArtigos.Enabled = true;

            if (recorrows > 0)
            {
                //Manifestam-se no minimo 2 linhas, o header e a linha vazia de edição (tb extende-se) através da Pga
                //Designar a selecção do menu da grelha de inventário
                m_cmnu_InvSend.Enabled = true;

                // Row actions are offered only when a data row is active.
                if (!(m_TIsg.ActiveRowIndex == recorrows))
                {
                    //Sempre que uma linha é activa e foi registada, traz algumas acções inerentes
                    //sobre a mesma
                    m_cmnu_Reg.Enabled = true;
                    m_cmnu_RegObs.Enabled = true;
                    m_cmnu_RegRem.Enabled = true;

                    // Detail is offered only for articles the Agr column marks as lot, expiry or
                    // serial controlled.
                    if (m_TIsg.Rows[m_TIsg.ActiveRowIndex][m_Agr].ToString().Equals("T"))
                        m_cmnu_RegAgr.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Actualiza a informção da Grid após sucesso com a informação de QTD.Inicializa e informa a grelha inferior sobre o estado q - TBLRecInv
        /// </summary>
        void InsertNewRowContent(FTBLArt ita, FTBLRecInv itiv)
        {
            SetRowContent(ita, itiv, m_TIsg.ActiveRowIndex);

            m_TIsg.Refresh();
        }
        
        /// <summary>
        /// Writes the line into the insertion row, appends a new one, then removes the older row
        /// for the same code. Each article therefore appears once, at the bottom. The old row is
        /// looked up first because afterwards the code sits in two rows.
        /// </summary>
        void UpdateLanc(FTBLArt ita, FTBLRecInv itiv)
        {
            //Tem de ser invocado o método antes mesmo de mencionar os valores das células
            int selrow = m_TIsg.FindDataInActiveColumn(ita.CodArt, m_TIsg.Columns["CodArt"].Index);

            //Actualizar todos os valores das células, até mesmo os que não exibidos na grelha. (Estes valores são úteis para actualizar a grelha
            //no LoadGrids).Impotante na BD
            SetRowContent(ita, itiv, m_TIsg.ActiveRowIndex);

            //Remover a linha antiga, caso exista
            if (selrow != -1)                                
                m_TIsg.Rows.RemoveAt(selrow);

            m_TIsg.Refresh();
        }

        void CancelLanc()
        {
            m_TIsg.CancelLineEdit();
            ActivateInsertionCell("CodArt");
            m_TIsg.Refresh();
        }

        /// <summary>
        /// Reset da informação captada para input
        /// </summary>
        void ResetItemInfo()
        {
            m_itAU = null;
            m_itIv = null;
            m_knownArt = m_ctrlLotes = m_ctrlQtdAlt = m_ctrlDtVal = m_ctrlNrSerie = false;
        }

        /// <summary>
        /// Set os valores nas celulas da grelha
        /// Nota: Usado para actualizar as linhas da grelha com informação ou não já existente
        /// a mesma pode dizr respeito a registos inseridos (contagem) ou para reinserção de
        /// informação, já especificada na BD. Os valores das células não apresentados na grelha,
        /// são necessários manter para efectuar materializar a informação, por exemplo no load da grelha
        /// </summary>
        void SetRowContent(FTBLArt ita, FTBLRecInv itiv, int idx)
        {
            // The pending cell edit is dropped first so the editor text does not overwrite the
            // values written below.
            m_TIsg.CancelLineEdit();

            // Hidden columns are filled too, because GetRowContent reads them back when the note
            // of a line is updated.
            m_TIsg.Rows[idx]["CodArt"] = ita.CodArt;
            m_TIsg.Rows[idx]["NrLinha"] = itiv.NrLinha;
            m_TIsg.Rows[idx]["AI_Art"] = itiv.AI_Art;
            m_TIsg.Rows[idx]["Exist"] = itiv.Exist;
            m_TIsg.Rows[idx]["ExistAlt"] = itiv.ExistAlt;
            m_TIsg.Rows[idx]["Qtd"] = itiv.Qtd;
            m_TIsg.Rows[idx]["QtdAlt"] = itiv.QtdAlt;
            m_TIsg.Rows[idx]["AI_Inv"] = itiv.AI_Inv;
            m_TIsg.Rows[idx]["Obs"] = itiv.Obs;
            m_TIsg.Rows[idx]["Design"] = ita.Design;
            m_TIsg.Rows[idx]["Preco"] = ita.Preco;
            //estas colunas não existem na tabela Tbl_NH_A!!! É info que é necessária na Grid
            m_TIsg.Rows[idx][m_Agr] = m_ctrlLotes || m_ctrlNrSerie || m_ctrlDtVal ? "T" : "F";

            // Keeps the rule that the last grid row is always an empty insertion row.
            m_TIsg.AddNewRow();

            ActivateInsertionCell("CodArt");
        }

        /// <summary>
        /// Get a informação activa
        /// </summary>
        FTBLRecInv GetRowContent(int idx)
        {
            FTBLRecInv item = new FTBLRecInv();

            item.NrLinha = System.Convert.ToInt16(m_TIsg.Rows[idx]["NrLinha"]);
            item.AI_Art = System.Convert.ToInt32(m_TIsg.Rows[idx]["AI_Art"]);
            item.Exist = convert.ToDouble(m_TIsg.Rows[idx]["Exist"]);
            item.ExistAlt = System.Convert.ToInt32(m_TIsg.Rows[idx]["ExistAlt"]);
            item.Qtd = convert.ToDouble(m_TIsg.Rows[idx]["Qtd"]);
            item.QtdAlt = System.Convert.ToInt32(m_TIsg.Rows[idx]["QtdAlt"]);
            item.AI_Inv = System.Convert.ToInt32(m_TIsg.Rows[idx]["AI_Inv"]);
            item.Obs = m_TIsg.Rows[idx]["Obs"].ToString();

            return item;
        }

        private void m_TIsg_EditingTextBox_GotFocus(object sender, EventArgs e)
        {
            // Cells are read-only by default. Only the insertion row is editable: its code cell
            // always, its other cells only once a code has been entered.
            m_TIsg.EditingTextBox.ReadOnly = true;      //Comportamento a nível do user

            //Sempre que activa a última linha, implica que todas as outras
            //estão com registos
            if (m_TIsg.ActiveRowIndex == m_TIsg.Rows.Count - 1)
            {
                if (m_TIsg.Columns[m_TIsg.ActiveColumnIndex].Name.Equals("CodArt"))
                    m_TIsg.EditingTextBox.ReadOnly = false;
                else if (!String.IsNullOrEmpty(m_TIsg.Rows[m_TIsg.ActiveRowIndex]["CodArt"].ToString()))
                    m_TIsg.EditingTextBox.ReadOnly = false;
            }
        }

        /// <summary>
        /// Activado quando um selecção é efectuada, por exemplo a mudança de uma linha para outra
        /// (até mesmo na mesma linha quer por seleccção tactel/click ou pelos key direccionais
        /// </summary>
        private void m_TIsg_SelectionChanging(object sender, SelectionChangingEventArgs e)
        {
            // Index -1 is the header row, which must never become active.
            if (e.NewActiveRowIndex == -1)
            {
                e.Cancel = true;
                return;
            }

            if (e.NewActiveRowIndex != e.OldActiveRowIndex)
            {
                // Rows below the last index hold data. The last row is the insertion row, which
                // has no labels to show.
                if (e.NewActiveRowIndex < (m_TIsg.Rows.Count - 1))
                {
                    try
                    {
                        SetLabels(m_TIsg.Rows[e.NewActiveRowIndex]["Design"].ToString(),
                            convert.ToDouble(m_TIsg.Rows[e.NewActiveRowIndex]["Preco"]), false);
                        m_tBox_Lanc.Text = m_TIsg.Rows[e.NewActiveRowIndex]["Obs"].ToString();
                    }
                    catch (Exception ex)
                    {
                        ShowMsgBox.ShowErr(ex.Message);
                    }
                }
                else
                    ClearLabels();
            }

            //Deve comutar para modo numérico sempre que se activa uma célula
            //diferente do código de artigo
            if (e.OldActiveColumnIndex != e.NewActiveColumnIndex)
            {
                if (e.NewActiveColumnIndex != m_TIsg.Columns["CodArt"].Index)
                {
                    // Moving off the code column on a row without a code is refused, and the entry
                    // returns to the code cell.
                    if (String.IsNullOrEmpty(m_TIsg.Rows[e.NewActiveRowIndex]["CodArt"].ToString()))
                    {
                        e.Cancel = true;
                        CancelLanc();
                    }
                    else
                    {
                        if (this.m_PnKeyboard != null)
                            this.m_PnKeyboard.ChangeToNumeric();
                    }
                }
            }
        }

        private void m_TIsg_EditingTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The same editor box serves every column, so its length limit is switched on each
            // key. Quantities allow 10 characters with 3 decimals, codes allow 29.
            if (m_TIsg.ActiveColumnIndex == m_TIsg.Columns["Qtd"].Index)
            {
                m_TIsg.EditingTextBox.MaxLength = 10;
                m_TIsg.EditingTextBox.MaskDecimal(e, 3);
            }
            else if (m_TIsg.ActiveColumnIndex == m_TIsg.Columns["CodArt"].Index)
                m_TIsg.EditingTextBox.MaxLength = 29;
        }        

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_RecInv));
            this.Header = new Resco.Controls.SmartGrid.Style();
            this.Qtd = new Resco.Controls.SmartGrid.Style();
            this.CodArt_Lote = new Resco.Controls.SmartGrid.Style();
            this.Qtd_neg = new Resco.Controls.SmartGrid.Style();
            this.m_GridCtxtMnu_Opc = new System.Windows.Forms.ContextMenu();
            this.m_cmnu_PesqArtigos = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.m_cmnu_Reg = new System.Windows.Forms.MenuItem();
            this.m_cmnu_RegAgr = new System.Windows.Forms.MenuItem();
            this.m_cmnu_RegObs = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.m_cmnu_RegRem = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.m_cmnu_Inv = new System.Windows.Forms.MenuItem();
            this.m_cmnu_InvSend = new System.Windows.Forms.MenuItem();
            this.m_tabPrincipal = new Resco.Controls.CommonControls.TabControl();
            this.m_tabPage_Lct = new Resco.Controls.CommonControls.TabPage();
            this.m_TIsg = new TI_SmartGrid();
            this.m_ToolTip = new Resco.Controls.OutlookControls.ToolTip();
            this.m_Panel_lbl = new System.Windows.Forms.Panel();
            this.m_tBox_Lanc = new System.Windows.Forms.TextBox();
            this.m_lbl_valor = new System.Windows.Forms.Label();
            this.m_lbl_design = new System.Windows.Forms.Label();
            this.m_tabPage_Obs = new Resco.Controls.CommonControls.TabPage();
            this.m_tBox_Obs = new System.Windows.Forms.TextBox();
            this.m_lbl_Obs = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_tabPrincipal)).BeginInit();
            this.m_tabPrincipal.SuspendLayout();
            this.m_tabPage_Lct.SuspendLayout();
            this.m_TIsg.SuspendLayout();
            this.m_Panel_lbl.SuspendLayout();
            this.m_tabPage_Obs.SuspendLayout();
            this.SuspendLayout();
            // 
            // Header
            // 
            this.Header.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.Header.ForeColor = System.Drawing.Color.White;
            this.Header.Name = "Header";
            this.Header.TextAlignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
            // 
            // Qtd
            // 
            this.Qtd.BackColor = System.Drawing.Color.Silver;
            this.Qtd.FormatString = "{0:0.000}";
            this.Qtd.Name = "Qtd";
            this.Qtd.TextAlignment = Resco.Controls.SmartGrid.Alignment.MiddleRight;
            // 
            // CodArt_Lote
            // 
            this.CodArt_Lote.BackColor = System.Drawing.Color.Silver;
            this.CodArt_Lote.Name = "CodArt_Lote";
            this.CodArt_Lote.TextAlignment = Resco.Controls.SmartGrid.Alignment.MiddleCenter;
            // 
            // Qtd_neg
            // 
            this.Qtd_neg.BackColor = System.Drawing.Color.Silver;
            this.Qtd_neg.ForeColor = System.Drawing.Color.Red;
            this.Qtd_neg.FormatString = "{0:0.00}";
            this.Qtd_neg.Name = "Qtd_neg";
            this.Qtd_neg.TextAlignment = Resco.Controls.SmartGrid.Alignment.MiddleRight;
            // 
            // m_GridCtxtMnu_Opc
            // 
            this.m_GridCtxtMnu_Opc.MenuItems.Add(this.m_cmnu_PesqArtigos);
            this.m_GridCtxtMnu_Opc.MenuItems.Add(this.menuItem4);
            this.m_GridCtxtMnu_Opc.MenuItems.Add(this.m_cmnu_Reg);
            this.m_GridCtxtMnu_Opc.MenuItems.Add(this.menuItem2);
            this.m_GridCtxtMnu_Opc.MenuItems.Add(this.m_cmnu_Inv);
            this.m_GridCtxtMnu_Opc.Popup += new System.EventHandler(this.m_GridContextMenu_Opcoes_Popup);
            // 
            // m_cmnu_PesqArtigos
            // 
            this.m_cmnu_PesqArtigos.Enabled = false;
            this.m_cmnu_PesqArtigos.Text = "Consultar Artigos";
            this.m_cmnu_PesqArtigos.Click += new System.EventHandler(this.m_cmnu_Consult_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "-";
            // 
            // m_cmnu_Reg
            // 
            this.m_cmnu_Reg.MenuItems.Add(this.m_cmnu_RegAgr);
            this.m_cmnu_Reg.MenuItems.Add(this.m_cmnu_RegObs);
            this.m_cmnu_Reg.MenuItems.Add(this.menuItem5);
            this.m_cmnu_Reg.MenuItems.Add(this.m_cmnu_RegRem);
            this.m_cmnu_Reg.Text = "Registo";
            // 
            // m_cmnu_RegAgr
            // 
            this.m_cmnu_RegAgr.Enabled = false;
            this.m_cmnu_RegAgr.Text = "Detalhe";
            this.m_cmnu_RegAgr.Click += new System.EventHandler(this.m_cmnu_VerAgr_Click);
            // 
            // m_cmnu_RegObs
            // 
            this.m_cmnu_RegObs.Enabled = false;
            this.m_cmnu_RegObs.Text = "Observação";
            this.m_cmnu_RegObs.Click += new System.EventHandler(this.m_cmnu_InsObsLanc_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Text = "-";
            // 
            // m_cmnu_RegRem
            // 
            this.m_cmnu_RegRem.Enabled = false;
            this.m_cmnu_RegRem.Text = "Anular Contagem";
            this.m_cmnu_RegRem.Click += new System.EventHandler(this.m_cmnu_AnularContagem_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "-";
            // 
            // m_cmnu_Inv
            // 
            this.m_cmnu_Inv.MenuItems.Add(this.m_cmnu_InvSend);
            this.m_cmnu_Inv.Text = "Inventário";
            // 
            // m_cmnu_InvSend
            // 
            this.m_cmnu_InvSend.Enabled = false;
            this.m_cmnu_InvSend.Text = "ENVIAR";
            this.m_cmnu_InvSend.Click += new System.EventHandler(this.m_cmnu_Enviar_Click);
            // 
            // m_tabPrincipal
            // 
            this.m_tabPrincipal.BackColor = System.Drawing.Color.Black;
            this.m_tabPrincipal.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("m_tabPrincipal.BackgroundImage")));
            this.m_tabPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tabPrincipal.DockType = Resco.Controls.CommonControls.TabsDockType.Bottom;
            this.m_tabPrincipal.ForeColor = System.Drawing.Color.White;
            this.m_tabPrincipal.ItemsAlignment = Resco.Controls.CommonControls.Alignment.TopLeft;
            this.m_tabPrincipal.Location = new System.Drawing.Point(0, 0);
            this.m_tabPrincipal.Name = "m_tabPrincipal";
            this.m_tabPrincipal.SelectedIndex = 0;
            this.m_tabPrincipal.Size = new System.Drawing.Size(240, 320);
            this.m_tabPrincipal.TabIndex = 2;
            this.m_tabPrincipal.TabPages.Add(this.m_tabPage_Lct);
            this.m_tabPrincipal.TabPages.Add(this.m_tabPage_Obs);
            this.m_tabPrincipal.ToolbarSize = new System.Drawing.Size(240, 0);
            // 
            // m_tabPage_Lct
            // 
            this.m_tabPage_Lct.BackColor = System.Drawing.Color.LightGray;
            this.m_tabPage_Lct.Controls.Add(this.m_TIsg);
            this.m_tabPage_Lct.Controls.Add(this.m_Panel_lbl);
            this.m_tabPage_Lct.Location = new System.Drawing.Point(0, 0);
            this.m_tabPage_Lct.Name = "m_tabPage_Lct";
            this.m_tabPage_Lct.Size = new System.Drawing.Size(240, 320);
            this.m_tabPage_Lct.TabItem.BackColor = System.Drawing.Color.Black;
            this.m_tabPage_Lct.TabItem.CustomSize = new System.Drawing.Size(48, 48);
            this.m_tabPage_Lct.TabItem.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_tabPage_Lct.TabItem.ImageAlignment = Resco.Controls.CommonControls.Alignment.BottomLeft;
            this.m_tabPage_Lct.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault")));
            this.m_tabPage_Lct.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed")));
            this.m_tabPage_Lct.TabItem.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
            this.m_tabPage_Lct.TabItem.Name = "Lct";
            this.m_tabPage_Lct.TabItem.StretchImage = true;
            // 
            // m_TIsg
            // 
            this.m_TIsg.BackColor = System.Drawing.Color.White;
            this.m_TIsg.BackgroundColor = System.Drawing.Color.LightGray;
            this.m_TIsg.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_TIsg.Controls.Add(this.m_ToolTip);
            this.m_TIsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_TIsg.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.m_TIsg.FullRowSelect = true;
            this.m_TIsg.HeaderBackColor = System.Drawing.Color.FromArgb(201, 220, 233);
            this.m_TIsg.HeaderForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_TIsg.HeaderVistaStyle = true;
            this.m_TIsg.KeyNavigation = true;
            this.m_TIsg.Location = new System.Drawing.Point(0, 44);
            this.m_TIsg.Name = "m_TIsg";
            this.m_TIsg.RowHeight = 18;
            this.m_TIsg.RowMapping = new string[] { "CodArt" };
            this.m_TIsg.ScrollHeight = 0;
            this.m_TIsg.ScrollWidth = -1;
            this.m_TIsg.ShowToolTips = true;
            this.m_TIsg.Size = new System.Drawing.Size(240, 276);
            this.m_TIsg.Styles.Add(this.Header);
            this.m_TIsg.Styles.Add(this.Qtd);
            this.m_TIsg.Styles.Add(this.CodArt_Lote);
            this.m_TIsg.Styles.Add(this.Qtd_neg);
            this.m_TIsg.TabIndex = 2;
            this.m_TIsg.TouchScrolling = true;
            this.m_TIsg.TextBoxEdit += new Resco.Controls.SmartGrid.TextBoxEditHandler(this.m_TIsg_TextBoxEdit);
            this.m_TIsg.SelectionChanging += new Resco.Controls.SmartGrid.SelectionChangingHandler(this.m_TIsg_SelectionChanging);
            // 
            // m_ToolTip
            // 
            this.m_ToolTip.ForeColor = System.Drawing.SystemColors.InfoText;
            this.m_ToolTip.GradientBackColor = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, Resco.Controls.OutlookControls.FillDirection.Horizontal);
            this.m_ToolTip.Location = new System.Drawing.Point(45, 52);
            this.m_ToolTip.Name = "m_ToolTip";
            this.m_ToolTip.Size = new System.Drawing.Size(152, 23);
            this.m_ToolTip.TabIndex = 4;
            this.m_ToolTip.Visible = false;
            // 
            // m_Panel_lbl
            // 
            this.m_Panel_lbl.BackColor = System.Drawing.Color.LightGray;
            this.m_Panel_lbl.Controls.Add(this.m_tBox_Lanc);
            this.m_Panel_lbl.Controls.Add(this.m_lbl_valor);
            this.m_Panel_lbl.Controls.Add(this.m_lbl_design);
            this.m_Panel_lbl.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_Panel_lbl.Location = new System.Drawing.Point(0, 0);
            this.m_Panel_lbl.Name = "m_Panel_lbl";
            this.m_Panel_lbl.Size = new System.Drawing.Size(240, 44);
            // 
            // m_tBox_Lanc
            // 
            this.m_tBox_Lanc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tBox_Lanc.BackColor = System.Drawing.Color.LightGray;
            this.m_tBox_Lanc.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_tBox_Lanc.Location = new System.Drawing.Point(0, 23);
            this.m_tBox_Lanc.MaxLength = 32;
            this.m_tBox_Lanc.Name = "m_tBox_Lanc";
            this.m_tBox_Lanc.ReadOnly = true;
            this.m_tBox_Lanc.Size = new System.Drawing.Size(161, 21);
            this.m_tBox_Lanc.TabIndex = 2;
            this.m_tBox_Lanc.KeyUp += new System.Windows.Forms.KeyEventHandler(this.m_tBox_Lanc_KeyUp);
            this.m_tBox_Lanc.LostFocus += new System.EventHandler(this.m_tBox_Lanc_LostFocus);
            // 
            // m_lbl_valor
            // 
            this.m_lbl_valor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lbl_valor.BackColor = System.Drawing.Color.LightGray;
            this.m_lbl_valor.Location = new System.Drawing.Point(167, 20);
            this.m_lbl_valor.Name = "m_lbl_valor";
            this.m_lbl_valor.Size = new System.Drawing.Size(73, 22);
            this.m_lbl_valor.Text = "0,00";
            this.m_lbl_valor.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_lbl_design
            // 
            this.m_lbl_design.BackColor = System.Drawing.Color.LightGray;
            this.m_lbl_design.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_lbl_design.Location = new System.Drawing.Point(0, 0);
            this.m_lbl_design.Name = "m_lbl_design";
            this.m_lbl_design.Size = new System.Drawing.Size(240, 20);
            this.m_lbl_design.Text = "Codigo do Artigo";
            this.m_lbl_design.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_tabPage_Obs
            // 
            this.m_tabPage_Obs.BackColor = System.Drawing.Color.LightGray;
            this.m_tabPage_Obs.Controls.Add(this.m_tBox_Obs);
            this.m_tabPage_Obs.Controls.Add(this.m_lbl_Obs);
            this.m_tabPage_Obs.Location = new System.Drawing.Point(0, 0);
            this.m_tabPage_Obs.Name = "m_tabPage_Obs";
            this.m_tabPage_Obs.Size = new System.Drawing.Size(240, 268);
            this.m_tabPage_Obs.TabItem.BackColor = System.Drawing.Color.Black;
            this.m_tabPage_Obs.TabItem.CustomSize = new System.Drawing.Size(48, 48);
            this.m_tabPage_Obs.TabItem.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_tabPage_Obs.TabItem.ForeColor = System.Drawing.Color.Gray;
            this.m_tabPage_Obs.TabItem.ImageAlignment = Resco.Controls.CommonControls.Alignment.BottomLeft;
            this.m_tabPage_Obs.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault1")));
            this.m_tabPage_Obs.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed1")));
            this.m_tabPage_Obs.TabItem.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
            this.m_tabPage_Obs.TabItem.Name = "Obs";
            this.m_tabPage_Obs.TabItem.StretchImage = true;
            this.m_tabPage_Obs.TabItem.Text = "Obs.";
            this.m_tabPage_Obs.TabItem.TextAlignment = Resco.Controls.CommonControls.Alignment.BottomRight;
            // 
            // m_tBox_Obs
            // 
            this.m_tBox_Obs.BackColor = System.Drawing.Color.WhiteSmoke;
            this.m_tBox_Obs.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_tBox_Obs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tBox_Obs.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.m_tBox_Obs.Location = new System.Drawing.Point(0, 20);
            this.m_tBox_Obs.MaxLength = 20;
            this.m_tBox_Obs.Multiline = true;
            this.m_tBox_Obs.Name = "m_tBox_Obs";
            this.m_tBox_Obs.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_tBox_Obs.Size = new System.Drawing.Size(240, 248);
            this.m_tBox_Obs.TabIndex = 0;
            // 
            // m_lbl_Obs
            // 
            this.m_lbl_Obs.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_lbl_Obs.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.m_lbl_Obs.Location = new System.Drawing.Point(0, 0);
            this.m_lbl_Obs.Name = "m_lbl_Obs";
            this.m_lbl_Obs.Size = new System.Drawing.Size(240, 20);
            this.m_lbl_Obs.Text = "Observações do Documento";
            this.m_lbl_Obs.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Form_RecInv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_tabPrincipal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_RecInv";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_RecInv_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.m_tabPrincipal)).EndInit();
            this.m_tabPrincipal.ResumeLayout(false);
            this.m_tabPage_Lct.ResumeLayout(false);
            this.m_TIsg.ResumeLayout(false);
            this.m_Panel_lbl.ResumeLayout(false);
            this.m_tabPage_Obs.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
