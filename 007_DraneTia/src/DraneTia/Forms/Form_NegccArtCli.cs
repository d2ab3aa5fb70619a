/*
 * Shows a list of negotiated prices and discounts that joins negotiation rows to client and
 * article tables, filtered by a client number, an article code or neither. The constructor chooses
 * a ViewBy mode from its arguments and fills the search combo to match. It then builds the list
 * and connection in InitComponent and loads rows through BindData. Search rebuilds the SQL from
 * the filter text through SearchQry and reloads, or goes back to the CreateQry query when the text
 * equals m_sentence. ValidateData turns stored numeric dates into readable text as each row is
 * loaded.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;

using TI_PDA.BD.TBL;
using TI_PDA.Util;



namespace DraneTia.Forms
{
    public class Form_NegccArtCli : Form_Base_Search
    {
        private IContainer components;

        /// <summary>
        /// The list shows each row with the Normal template, which has two lines: article code and
        /// client number. The active row uses the taller Selected template, which adds price,
        /// discount and date cells.
        /// </summary>
        private Resco.Controls.AdvancedList.AdvancedList m_advList;
        private Resco.Controls.AdvancedList.RowTemplate Normal;
        private Resco.Controls.AdvancedList.RowTemplate Selected;
        private Resco.Controls.AdvancedList.TextCell textCell1;
        private Resco.Controls.AdvancedList.TextCell textCell2;
        private Resco.Controls.AdvancedList.TextCell textCell3;
        private Resco.Controls.AdvancedList.TextCell textCell4;
        private Resco.Controls.AdvancedList.TextCell cPVendaS;
        private Resco.Controls.AdvancedList.TextCell textCell6;
        private Resco.Controls.AdvancedList.Cell cell1;
        private Resco.Controls.AdvancedList.Cell cell2;
        private Resco.Controls.AdvancedList.TextCell textCell7;
        private Resco.Controls.AdvancedList.TextCell textCell8;
        private Resco.Controls.AdvancedList.TextCell textCell9;
        private Resco.Controls.AdvancedList.TextCell textCell10;

        /// <summary>
        /// Values match the order in which InitializeComponent adds templates to m_advList: Normal
        /// is 0 and Selected is 1.
        /// </summary>
        enum TemplateIndex
        {
            None = -1,
            Normal,
            Selected
        }

        /// <summary>
        /// Dispose of the resources (other than memory) used by 
        /// the Form.
        /// </summary>
        /// <param name="disposing">true if explicitly being disposed.  false if
        /// being disposed by the finalize process.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the list is disposed separately by
            // Quit.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// This method is required by the Windows Forms Designer.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_advList = new Resco.Controls.AdvancedList.AdvancedList();
            this.textCell1 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell2 = new Resco.Controls.AdvancedList.TextCell();
            this.Normal = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell3 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell4 = new Resco.Controls.AdvancedList.TextCell();
            this.cPVendaS = new Resco.Controls.AdvancedList.TextCell();
            this.textCell6 = new Resco.Controls.AdvancedList.TextCell();
            this.cell1 = new Resco.Controls.AdvancedList.Cell();
            this.cell2 = new Resco.Controls.AdvancedList.Cell();
            this.textCell7 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell8 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell9 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell10 = new Resco.Controls.AdvancedList.TextCell();
            this.Selected = new Resco.Controls.AdvancedList.RowTemplate();
            this.SuspendLayout();
            // 
            // m_advList
            // 
            this.m_advList.AutoScroll = true;
            this.m_advList.BackColor = System.Drawing.Color.Black;
            this.m_advList.DataRows.Clear();
            this.m_advList.DelayLoad = true;
            this.m_advList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_advList.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.SystemColors.ControlLight, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.LightGray, Resco.Controls.AdvancedList.FillDirection.ToRight);
            this.m_advList.GridColor = System.Drawing.Color.DimGray;
            this.m_advList.KeyNavigation = true;
            this.m_advList.Location = new System.Drawing.Point(0, 0);
            this.m_advList.Name = "m_advList";
            this.m_advList.ScrollbarWidth = 5;
            this.m_advList.SelectedTemplateIndex = 1;
            this.m_advList.ShowScrollbar = false;
            this.m_advList.Size = new System.Drawing.Size(240, 320);
            this.m_advList.TabIndex = 2;
            this.m_advList.Templates.Add(this.Normal);
            this.m_advList.Templates.Add(this.Selected);
            this.m_advList.TouchScrolling = true;
            this.m_advList.ValidateData += new Resco.Controls.AdvancedList.ValidateDataEventHandler(this.m_advList_ValidateData);
            // 
            // textCell1
            // 
            this.textCell1.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textCell1.CellSource.ColumnName = "CodArt";
            this.textCell1.DesignName = "textCell1";
            this.textCell1.FormatString = "C.Artigo  :{0}";
            this.textCell1.Location = new System.Drawing.Point(4, 4);
            this.textCell1.Name = "cCodArt";
            this.textCell1.SelectedForeColor = System.Drawing.SystemColors.ControlText;
            this.textCell1.Size = new System.Drawing.Size(232, 16);
            this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // textCell2
            // 
            this.textCell2.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textCell2.CellSource.ColumnName = "NrCli";
            this.textCell2.DesignName = "textCell2";
            this.textCell2.FormatString = "NrCliente: {0}";
            this.textCell2.Location = new System.Drawing.Point(4, 20);
            this.textCell2.Name = "cNrCli";
            this.textCell2.SelectedForeColor = System.Drawing.Color.Black;
            this.textCell2.Size = new System.Drawing.Size(232, 16);
            this.textCell2.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // Normal
            // 
            this.Normal.BackColor = System.Drawing.Color.Gainsboro;
            this.Normal.CellTemplates.Add(this.textCell1);
            this.Normal.CellTemplates.Add(this.textCell2);
            this.Normal.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.ToRight);
            this.Normal.Height = 39;
            this.Normal.Name = "Normal";
            // 
            // textCell3
            // 
            this.textCell3.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textCell3.CellSource.ColumnName = "CodArt";
            this.textCell3.DesignName = "textCell3";
            this.textCell3.FormatString = "C.Artigo  :{0}";
            this.textCell3.Location = new System.Drawing.Point(4, 4);
            this.textCell3.Name = "cCodArt";
            this.textCell3.SelectedForeColor = System.Drawing.SystemColors.ControlText;
            this.textCell3.Size = new System.Drawing.Size(232, 16);
            this.textCell3.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // textCell4
            // 
            this.textCell4.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textCell4.CellSource.ColumnName = "NrCli";
            this.textCell4.DesignName = "textCell4";
            this.textCell4.FormatString = "NrCliente: {0}";
            this.textCell4.Location = new System.Drawing.Point(4, 20);
            this.textCell4.Name = "cNrCli";
            this.textCell4.SelectedForeColor = System.Drawing.Color.Black;
            this.textCell4.Size = new System.Drawing.Size(232, 16);
            this.textCell4.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // cPVendaS
            // 
            this.cPVendaS.CellSource.ColumnName = "PVenda";
            this.cPVendaS.DesignName = "cPVendaS";
            this.cPVendaS.FormatString = "Preço Neg.:{0:#,0.00}€";
            this.cPVendaS.Location = new System.Drawing.Point(4, 42);
            this.cPVendaS.Name = "cPVenda";
            this.cPVendaS.Size = new System.Drawing.Size(232, 16);
            // 
            // textCell6
            // 
            this.textCell6.CellSource.ColumnName = "DtPVenda";
            this.textCell6.DesignName = "textCell6";
            this.textCell6.FormatString = "Data Inicio:{0}";
            this.textCell6.Location = new System.Drawing.Point(4, 58);
            this.textCell6.Name = "cDtPVenda";
            this.textCell6.Size = new System.Drawing.Size(232, 16);
            // 
            // cell1
            // 
            this.cell1.Border = Resco.Controls.AdvancedList.BorderType.BottomLine;
            this.cell1.DesignName = "cell1";
            this.cell1.Location = new System.Drawing.Point(4, 38);
            this.cell1.Name = "cCellG1";
            this.cell1.Size = new System.Drawing.Size(232, 37);
            // 
            // cell2
            // 
            this.cell2.Border = Resco.Controls.AdvancedList.BorderType.BottomLine;
            this.cell2.DesignName = "cell2";
            this.cell2.Location = new System.Drawing.Point(4, 77);
            this.cell2.Name = "cCellG2";
            this.cell2.Size = new System.Drawing.Size(232, 50);
            // 
            // textCell7
            // 
            this.textCell7.CellSource.ColumnName = "DtEndNegcc";
            this.textCell7.DesignName = "textCell7";
            this.textCell7.FormatString = "Fim Negociação  :{0}";
            this.textCell7.Location = new System.Drawing.Point(4, 128);
            this.textCell7.Name = "cDtEndNegcc";
            this.textCell7.Size = new System.Drawing.Size(232, 16);
            // 
            // textCell8
            // 
            this.textCell8.CellSource.ColumnName = "Dscnt";
            this.textCell8.DesignName = "textCell8";
            this.textCell8.FormatString = "Desc. Negociado:{0:0.##}%";
            this.textCell8.Location = new System.Drawing.Point(4, 78);
            this.textCell8.Name = "cDscnt";
            this.textCell8.Size = new System.Drawing.Size(232, 16);
            // 
            // textCell9
            // 
            this.textCell9.CellSource.ColumnName = "DtBegDscnt";
            this.textCell9.DesignName = "textCell9";
            this.textCell9.FormatString = "Data Início          :{0}";
            this.textCell9.Location = new System.Drawing.Point(4, 94);
            this.textCell9.Name = "cDtBegDscnt";
            this.textCell9.Size = new System.Drawing.Size(232, 16);
            // 
            // textCell10
            // 
            this.textCell10.CellSource.ColumnName = "DtEndDscnt";
            this.textCell10.DesignName = "textCell10";
            this.textCell10.FormatString = "Data Final           :{0}";
            this.textCell10.Location = new System.Drawing.Point(4, 110);
            this.textCell10.Name = "cDtEndDscntt";
            this.textCell10.Size = new System.Drawing.Size(232, 16);
            // 
            // Selected
            // 
            this.Selected.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.Selected.CellTemplates.Add(this.textCell3);
            this.Selected.CellTemplates.Add(this.textCell4);
            this.Selected.CellTemplates.Add(this.cPVendaS);
            this.Selected.CellTemplates.Add(this.textCell6);
            this.Selected.CellTemplates.Add(this.cell1);
            this.Selected.CellTemplates.Add(this.cell2);
            this.Selected.CellTemplates.Add(this.textCell7);
            this.Selected.CellTemplates.Add(this.textCell8);
            this.Selected.CellTemplates.Add(this.textCell9);
            this.Selected.CellTemplates.Add(this.textCell10);
            this.Selected.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.ToRight);
            this.Selected.Height = 147;
            this.Selected.Name = "Selected";
            // 
            // Form_NegccArtCli
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_advList);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_NegccArtCli";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }
        #endregion

        // Main selection
        private ViewBy m_vBy = ViewBy.Both;

        /// <summary>
        /// A positive nrcli and a non-empty codArt each count as a fixed criterion. The combo only
        /// offers the criteria that are not fixed, and it offers both when none or both are given.
        /// </summary>
        public Form_NegccArtCli(long nrcli, string codArt)
            : base("Negociações Art/Cli")
        {
            m_NrCli = nrcli;
            m_CodArt = codArt;

            if (nrcli > 0 && !string.IsNullOrEmpty(codArt))
            {
                // When both values are given, CreateQry filters by client number alone. For
                // example, nrcli 12 with codArt "A1" yields only the NrCli = 12 condition.
                m_vBy = ViewBy.Both;
                m_cmb_tpPesq.Items.Add("NrCli");
                m_cmb_tpPesq.Items.Add("CodArt");
            }
            else if (nrcli > 0)
            {
                m_vBy = ViewBy.NrCli;
                m_cmb_tpPesq.Items.Add("CodArt");
            }
            else if (!string.IsNullOrEmpty(codArt))
            {
                m_vBy = ViewBy.CodArt;
                m_cmb_tpPesq.Items.Add("NrCli");
            }
            else
            {
                m_vBy = ViewBy.Both;
                m_cmb_tpPesq.Items.Add("NrCli");
                m_cmb_tpPesq.Items.Add("CodArt");
            }
            
            
            // The wait cursor stays up through the first database load in BindData.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            // InitializeComponent must run before InitComponent, which reads m_advList and
            // cPVendaS, and both must run before BindData reloads m_advL.
            InitializeComponent();
            InitComponent();
            BindData();

            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// These are the fixed criteria passed to the constructor, reused by Search to rebuild
        /// queries.
        /// </summary>
        private long m_NrCli;
        private string m_CodArt;

        #region Methods & Functions

        /// <summary>
        /// Cria e configura componentes adicionais
        /// </summary>
        private void InitComponent()
        {            
            HideTBarWinMenuBottomLeftIconDeactivated();

            SetChildIndex(new Control[] {m_tBarWinMenuTop, m_panel_search, m_tBarWinMenuBottom, m_PnKB, m_advList});

            // This replaces the designer price format so the decimal places follow the company
            // setting. For example, DecPrec 3 gives "{0:#,0.000}". The new format carries no
            // currency sign.
            string DecText = new string('0', Program.Config.Company.DecPrec);
            cPVendaS.FormatString = "Preço Neg.:{0:#,0." + DecText + "}"; 

            m_advL = m_advList;
            m_advL.DelayLoad = true;

            // Set template indexes
            m_advL.TemplateIndex = (int)TemplateIndex.Normal;
            // The indexes come from the TemplateIndex enum, so they stay in line with the template
            // order.
            m_advL.SelectedTemplateIndex = (int)TemplateIndex.Selected;

            // The command text starts as the unfiltered-by-search query for the current mode,
            // opened on the database path read from the registry.
            m_advL.DbConnector.Command = new SqlCeCommand(CreateQry(m_vBy, m_NrCli, m_CodArt),
                                                           new SqlCeConnection(new TI_PDA.BD.ConnStr(QUAVADEX.Util.PDARegistry.DBPathFull).ConnString));           

            m_cmb_tpPesq.SelectedIndex = 0;
            m_advList.Click += new EventHandler(m_advList_Click);
        }

        /// <summary>
        /// Escapes quotes in a text value used inside an SQL literal
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubling single quotes keeps a value inside its quoted literal; "a'b" becomes
            // "a''b", and null is returned unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Query Creation
        /// </summary>
        private string CreateQry(ViewBy smode, long nrcli, string codart)
        {
            // The entries fill the placeholders {0} to {8} in order. Negotiations join clients on
            // AI_Terc and articles on AI_Art, and the client number and article code are added to
            // the selected columns.
            string[] sqlvars = { "TBL_Negociacoes","TBL_Terc","TBL_Art",
                                 "AI_Terc","AI_Terc","AI_Art","AI_Art",
                                 "NrCli","CodArt"
                               };

            StringBuilder sSQL = new StringBuilder(100);
            // Every filter below begins with AND, so it extends the ON clause of the article join.
            // With inner joins this removes non-matching rows just as a WHERE clause would.
            sSQL.AppendFormat("SELECT N.*,T.{7},A.{8} FROM {0} N JOIN {1} T ON N.{3}=T.{4} JOIN {2} A ON N.{5}=A.{6} ", sqlvars);

            switch (smode)
            {
                case ViewBy.NrCli:
                    sSQL.AppendFormat("AND T.{0}={1} ORDER BY {0};", "NrCli", nrcli);
                    break;
                case ViewBy.CodArt:
                    // The article code is matched as a substring, so "12" also finds "A120".
                    sSQL.AppendFormat("AND A.{0} LIKE '%{1}%' ORDER BY {0};", "CodArt", EscapeSql(codart));
                    break;
                case ViewBy.Both:
                    if (nrcli > 0)
                    {
                        sSQL.AppendFormat("AND T.{0}={1} ORDER BY {0};", "NrCli", nrcli);
                    }
                    else if (!string.IsNullOrEmpty(codart))
                    {
                        sSQL.AppendFormat("AND A.{0} LIKE '%{1}%' ORDER BY {0};", "CodArt", EscapeSql(codart));
                    }
                    else
                    {
                        sSQL.AppendFormat("ORDER BY {0};", "NrCli");
                    }
                    break;               
                default:
                    sSQL.AppendFormat("ORDER BY {0};", "NrCli");
                    break;
            }

            return sSQL.ToString();
        }

        /// <summary>
        /// searchBy is the criterion typed by the user, and filter is the fixed constructor
        /// criterion that must also hold. Results are ordered by the typed criterion.
        /// </summary>
        private string SearchQry(ViewBy searchBy, long nrcli, string codart, ViewBy filter)
        {
            string[] sqlvars = { "TBL_Negociacoes","TBL_Terc","TBL_Art",
                                 "AI_Terc","AI_Terc","AI_Art","AI_Art",
                                 "NrCli","CodArt"
                               };

            StringBuilder sSQL = new StringBuilder(100);
            sSQL.AppendFormat("SELECT N.*,T.{7},A.{8} FROM {0} N JOIN {1} T ON N.{3}=T.{4} JOIN {2} A ON N.{5}=A.{6} ", sqlvars);

            switch (searchBy)
            {
                case ViewBy.NrCli:
                    // A fixed article code is combined with the typed client number, so both
                    // conditions apply.
                    if (filter == ViewBy.CodArt)
                    {
                        sSQL.AppendFormat("AND T.{0}={1} AND A.{2} LIKE '%{3}%' ORDER BY {0};", "NrCli", nrcli, "CodArt", EscapeSql(codart));    
                    }
                    else
                    {
                        sSQL.AppendFormat("AND T.{0}={1} ORDER BY {0};", "NrCli", nrcli);
                    }
                    break;
                case ViewBy.CodArt:
                    if (filter == ViewBy.NrCli)
                    {
                        // This applies the fixed client number and the typed article substring
                        // together, and orders the result by article code.
                        sSQL.AppendFormat("AND T.{0}={1} AND A.{2} LIKE '%{3}%' ORDER BY {2};", "NrCli", nrcli, "CodArt", EscapeSql(codart));    
                    }
                    else
                    {
                        sSQL.AppendFormat("AND A.{0} LIKE '%{1}%' ORDER BY {0};", "CodArt", EscapeSql(codart));
                    }
                    break;
                default:
                    sSQL.AppendFormat("ORDER BY {0};", "NrCli");
                    break;
            }

            return sSQL.ToString();
        }

        /// <summary>
        /// Metodo que preenche m_advList
        /// </summary>
        private void BindData()
        {
            // Reload runs the current DbConnector command, and the first row then becomes active.
            m_advL.Reload();
            m_advL.ActiveRowIndex = 0;
        }

        /// <summary>
        /// Method used to quit the current form
        /// e libertar memória
        /// </summary>
        private void Quit()
        {
            // Clearing m_advL makes any later Search return at once instead of using a disposed
            // list.
            if (m_advL != null && !m_advL.IsDisposed)
            {
                m_advL.Dispose();
                m_advL = null;
            } 
        }

        private void Form_Closing(object sender, CancelEventArgs e)
        {
            Quit();
        }

        protected override void Search(bool comboBoxndexChanded)
        {
            if (m_advL == null || m_advL.IsDisposed)
            {
                return;
            }

            // Previous highlight settings are removed first, so a search that fails number parsing
            // leaves none behind.
            ClearCellSelection();

            // If the filter box still holds m_sentence, the search is dropped and the initial
            // query for the mode is restored.
            if ( m_tb_Filter.Text == m_sentence)
            {
                m_advL.DbConnector.CommandText = CreateQry(m_vBy, m_NrCli, m_CodArt);
                BindData();
                return;
            }

            string sql_str = "";

            long nrcli = 0;

            switch (m_vBy)
            {
                case ViewBy.Both:
                    // Index 0 is "NrCli" and index 1 is "CodArt", which is the order the
                    // constructor added them in Both mode.
                    if (m_cmb_tpPesq.SelectedIndex == 0)
                    {
                        try
                        {
                            // Text that is not a valid Int32, including empty text, shows an error
                            // and leaves the current query and rows as they are.
                            nrcli = Convert.ToInt32(m_tb_Filter.Text);
                        }
                        catch
                        {
                            TI_PDA.Msg.MsgBox.Err("Número inválido");
                            return;
                        }

                        sql_str = SearchQry(ViewBy.NrCli, nrcli, "", ViewBy.Both);
                        // The match is highlighted in both templates (0 Normal, 1 Selected), on
                        // the cell named cNrCli.
                        SetCellSelection(0, "cNrCli", m_tb_Filter.Text);
                        SetCellSelection(1, "cNrCli", m_tb_Filter.Text);
                    }
                    else if (m_cmb_tpPesq.SelectedIndex == 1)
                    {
                        sql_str = SearchQry(ViewBy.CodArt, 0, m_tb_Filter.Text, ViewBy.Both);
                        SetCellSelection(0, "cCodArt", m_tb_Filter.Text);
                        SetCellSelection(1, "cCodArt", m_tb_Filter.Text);
                    }
                    break;
                case ViewBy.NrCli:
                    // With a fixed client, the typed text is an article substring searched within
                    // that client's negotiations.
                    sql_str = SearchQry(ViewBy.CodArt, m_NrCli, m_tb_Filter.Text, ViewBy.NrCli);
                    SetCellSelection(0, "cCodArt", m_tb_Filter.Text);
                    SetCellSelection(1, "cCodArt", m_tb_Filter.Text);
                    break;
                case ViewBy.CodArt:
                    try
                    {
                        nrcli = Convert.ToInt32(m_tb_Filter.Text);
                    }
                    catch
                    {
                        TI_PDA.Msg.MsgBox.Err("Número inválido");
                        return;
                    }
                    // With a fixed article, the typed text must be a client number. The query then
                    // needs both that client and the fixed article code.
                    sql_str = SearchQry(ViewBy.NrCli, nrcli, m_CodArt, ViewBy.CodArt);
                    SetCellSelection(0, "cNrCli", m_tb_Filter.Text);
                    SetCellSelection(1, "cNrCli", m_tb_Filter.Text);
                    break;
            }

            m_advL.DbConnector.CommandText = sql_str.ToString();
            BindData();
        }
        #endregion

        enum ViewBy
        {
            NrCli,
            CodArt,
            Both
        }

        private void m_advList_ValidateData(object sender, Resco.Controls.AdvancedList.ValidateDataArgs e)
        {
            // Each date column holds a number written as eight digits, year then month then day,
            // or "0" for no date. For example "12345678" becomes "1234-56-78". Any non-zero value
            // must have at least eight characters for Substring to succeed.
            string dt = e.DataRow["DtPVenda"].ToString();

            if (dt != "0")
            {
                e.DataRow["DtPVenda"] = dt.Substring(0, 4) + "-" + dt.Substring(4, 2) + "-" + dt.Substring(6, 2);
            }
            else
            {
                // A zero date is shown as an empty field instead of "0".
                e.DataRow["DtPVenda"] = "";
            }

            dt = e.DataRow["DtBegDscnt"].ToString();

            if (dt != "0")
            {
                e.DataRow["DtBegDscnt"] = dt.Substring(0, 4) + "-" + dt.Substring(4, 2) + "-" + dt.Substring(6, 2);
            }
            else
            {
                e.DataRow["DtBegDscnt"] = "";
            }

            dt = e.DataRow["DtEndDscnt"].ToString();

            if (dt != "0")
            {
                e.DataRow["DtEndDscnt"] = dt.Substring(0, 4) + "-" + dt.Substring(4, 2) + "-" + dt.Substring(6, 2);
            }
            else
            {
                e.DataRow["DtEndDscnt"] = "";
            }

            dt = e.DataRow["DtEndNegcc"].ToString();

            if (dt != "0")
            {
                e.DataRow["DtEndNegcc"] = dt.Substring(0, 4) + "-" + dt.Substring(4, 2) + "-" + dt.Substring(6, 2);
            }
            else
            {
                e.DataRow["DtEndNegcc"] = "";
            }
        }
    }
}
