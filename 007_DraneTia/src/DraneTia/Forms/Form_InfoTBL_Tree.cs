/*
 * Shows one lookup table from the local SQL Server CE database as a grouped Resco AdvancedTree on
 * a full-screen form. The constructor maps the ETBL value to a table name and title, then calls
 * LoadData to fill m_dataSet with rows sorted by their grouping keys. BindData then chooses a
 * builder. For TBL_CDU, UpdateValues first copies the rows into a display table, and AddTableCDU
 * groups them by type and then by table number. For TBL_EnumDiversos, AddTableDiversos groups rows
 * by table number. Both builders walk the sorted rows once and depend on that order.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.ComponentModel;

using Resco.Controls.AdvancedTree;
using Microsoft.WindowsCE.Forms;

using QUAVADEX.Forms;
using QUAVADEX.BD.TBL;
using QUAVADEX.Util;

namespace DraneTia.Forms
{
    public class Form_InfoTBL_Tree : Form_Base
    {
        #region Atributos

        /// <summary>
        /// Name of the DataTable that UpdateValues adds to m_dataSet; AddTableCDU and BindData read
        /// their rows from it.
        /// </summary>
        private const string m_tableToInsert = "tableToInsert";
        private IContainer components;
        
        
        private AdvancedTree m_advTree;
        private ContextMenu m_CtxMnu_Op;
        private MenuItem m_TBLInfoCtxMnu_back;
        
        /// <summary>
        /// Table name chosen in the constructor; it is used as the query source, the DataSet table
        /// name and in error messages.
        /// </summary>
        private string m_tblName;
        private string myConnectionString;
        private DataSet m_dataSet;
        private ETBL m_tbl;

        #endregion

        #region Construtores

        /// <summary>
        /// Releases the designer container when disposing, then lets the base form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The order of the Templates.Add calls sets the indexes used later: 0 is the document
        /// header, 1 the table, 2 the field, 3 the detailed field, 4 the line header, 5 the
        /// aggregation header, 6 the miscellaneous detail and 7 the miscellaneous table.
        /// </summary>
        private void InitializeComponent()
        {
            NodeTemplate nodeTemplate1 = new NodeTemplate();
            TextCell textCell1 = new TextCell();
            NodeTemplate nodeTemplate2 = new NodeTemplate();
            TextCell textCell2 = new TextCell();
            NodeTemplate nodeTemplate3 = new NodeTemplate();
            TextCell textCell3 = new TextCell();
            NodeTemplate nodeTemplate4 = new NodeTemplate();
            TextCell textCell4 = new TextCell();
            TextCell textCell5 = new TextCell();
            TextCell textCell6 = new TextCell();
            TextCell textCell7 = new TextCell();
            TextCell textCell8 = new TextCell();
            TextCell textCell9 = new TextCell();
            TextCell textCell10 = new TextCell();
            NodeTemplate nodeTemplate5 = new NodeTemplate();
            TextCell textCell11 = new TextCell();
            NodeTemplate nodeTemplate6 = new NodeTemplate();
            TextCell textCell12 = new TextCell();
            NodeTemplate nodeTemplate7 = new NodeTemplate();
            TextCell textCell13 = new TextCell();
            TextCell textCell14 = new TextCell();
            NodeTemplate nodeTemplate8 = new NodeTemplate();
            TextCell textCell15 = new TextCell();
            TextCell textCell16 = new TextCell();
            this.m_advTree = new Resco.Controls.AdvancedTree.AdvancedTree();
            this.m_CtxMnu_Op = new System.Windows.Forms.ContextMenu();
            this.m_TBLInfoCtxMnu_back = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // m_advTree
            // 
            this.m_advTree.BackColor = System.Drawing.Color.DarkGray;
            this.m_advTree.DelayLoad = true;
            this.m_advTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_advTree.GradientBackColor = new Resco.Controls.AdvancedTree.GradientColor(System.Drawing.SystemColors.ControlLight, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.DarkGray, Resco.Controls.AdvancedTree.FillDirection.WestToEast);
            this.m_advTree.GridColor = System.Drawing.Color.DimGray;
            this.m_advTree.Location = new System.Drawing.Point(0, 0);
            this.m_advTree.Name = "m_advTree";
            this.m_advTree.Size = new System.Drawing.Size(240, 320);
            this.m_advTree.TabIndex = 0;
            // 
            // nodeTemplate1
            // 
            textCell1.Bounds = new System.Drawing.Rectangle(0, 0, -1, 20);
            textCell1.CellSource.ConstantData = "CDU\'s por Documento";
            textCell1.Name = "root";
            textCell1.RestrictSelectedTextToStart = false;
            nodeTemplate1.CellTemplates.Add(textCell1);
            nodeTemplate1.ForeColor = System.Drawing.Color.White;
            nodeTemplate1.GradientBackColor = new Resco.Controls.AdvancedTree.GradientColor(System.Drawing.Color.DimGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.DarkGray, Resco.Controls.AdvancedTree.FillDirection.WestToEast);
            nodeTemplate1.Height = 20;
            nodeTemplate1.Name = "CDU\'s por Documento";
            nodeTemplate1.UseGradient = true;
            nodeTemplate1.UseTemplateBackground = true;
            // 
            // textCell2
            // 
            textCell2.Bounds = new System.Drawing.Rectangle(0, 0, -1, 20);
            textCell2.CellSource.ColumnName = "NrTabela";
            textCell2.FormatString = "Tabela {0}";
            textCell2.Name = "NrTabela";
            textCell2.RestrictSelectedTextToStart = false;
            nodeTemplate2.CellTemplates.Add(textCell2);
            nodeTemplate2.GradientBackColor = new Resco.Controls.AdvancedTree.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLight, Resco.Controls.AdvancedTree.FillDirection.WestToEast);
            nodeTemplate2.Height = 20;
            nodeTemplate2.Name = "Tabela";
            nodeTemplate2.UseGradient = true;
            nodeTemplate2.UseTemplateBackground = true;
            // 
            // textCell3
            // 
            textCell3.Bounds = new System.Drawing.Rectangle(0, 0, -1, 20);
            textCell3.CellSource.ColumnName = "NrCampo";
            textCell3.FormatString = "Campo {0}";
            textCell3.Name = "NrCampo";
            textCell3.RestrictSelectedTextToStart = false;
            nodeTemplate3.CellTemplates.Add(textCell3);
            nodeTemplate3.GradientBackColor = new Resco.Controls.AdvancedTree.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLight, Resco.Controls.AdvancedTree.FillDirection.WestToEast);
            nodeTemplate3.Height = 20;
            nodeTemplate3.Name = "Campo";
            nodeTemplate3.UseGradient = true;
            nodeTemplate3.UseTemplateBackground = true;
            // 
            // textCell4
            // 
            textCell4.Bounds = new System.Drawing.Rectangle(120, 0, 60, 20);
            textCell4.CellSource.ColumnName = "AI";
            textCell4.FormatString = "AI : {0}";
            textCell4.Name = "AI";
            textCell4.RestrictSelectedTextToStart = false;
            // 
            // textCell5
            // 
            textCell5.Bounds = new System.Drawing.Rectangle(60, 0, 60, 20);
            textCell5.CellSource.ColumnName = "Flags";
            textCell5.FormatString = "Obrg. : {0}";
            textCell5.Name = "Obrig";
            textCell5.RestrictSelectedTextToStart = false;
            // 
            // textCell6
            // 
            textCell6.Bounds = new System.Drawing.Rectangle(0, 0, 60, 20);
            textCell6.CellSource.ColumnName = "NrCampo";
            textCell6.FormatString = "Campo {0}";
            textCell6.Name = "Campo";
            textCell6.RestrictSelectedTextToStart = false;
            // 
            // textCell7
            // 
            textCell7.Bounds = new System.Drawing.Rectangle(0, 20, 120, 20);
            textCell7.CellSource.ColumnName = "TipoDados";
            textCell7.FormatString = "Tipo Dados : {0}";
            textCell7.Name = "TpDados";
            textCell7.RestrictSelectedTextToStart = false;
            // 
            // textCell8
            // 
            textCell8.Bounds = new System.Drawing.Rectangle(120, 20, 80, 20);
            textCell8.CellSource.ColumnName = "Tabela";
            textCell8.FormatString = "Tabela : {0}";
            textCell8.Name = "Tabela";
            textCell8.RestrictSelectedTextToStart = false;
            // 
            // textCell9
            // 
            textCell9.Bounds = new System.Drawing.Rectangle(0, 40, 220, 20);
            textCell9.CellSource.ColumnName = "Descricao";
            textCell9.FormatString = "Descricao : {0}";
            textCell9.Name = "Descricao";
            textCell9.RestrictSelectedTextToStart = false;
            // 
            // nodeTemplate4
            // 
            nodeTemplate4.CellTemplates.Add(textCell4);
            nodeTemplate4.CellTemplates.Add(textCell5);
            nodeTemplate4.CellTemplates.Add(textCell6);
            nodeTemplate4.CellTemplates.Add(textCell7);
            nodeTemplate4.CellTemplates.Add(textCell8);
            nodeTemplate4.CellTemplates.Add(textCell9);
            nodeTemplate4.GradientBackColor = new Resco.Controls.AdvancedTree.GradientColor(System.Drawing.Color.DarkOrange, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLight, Resco.Controls.AdvancedTree.FillDirection.WestToEast);
            nodeTemplate4.Height = 60;
            nodeTemplate4.Name = "Dados";
            nodeTemplate4.UseGradient = true;
            nodeTemplate4.UseTemplateBackground = true;
            // 
            // textCell10
            // 
            textCell10.Bounds = new System.Drawing.Rectangle(0, 0, -1, 16);
            textCell10.CellSource.ConstantData = "CDU\'s por Linha";
            textCell10.Name = "root";
            textCell10.RestrictSelectedTextToStart = false;
            // 
            // nodeTemplate5
            // 
            nodeTemplate5.CellTemplates.Add(textCell10);
            nodeTemplate5.ForeColor = System.Drawing.Color.White;
            nodeTemplate5.GradientBackColor = new Resco.Controls.AdvancedTree.GradientColor(System.Drawing.Color.DimGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.DarkGray, Resco.Controls.AdvancedTree.FillDirection.WestToEast);
            nodeTemplate5.Height = 20;
            nodeTemplate5.Name = "CDU\'s por Linha";
            nodeTemplate5.UseGradient = true;
            nodeTemplate5.UseTemplateBackground = true;
            // 
            // textCell11
            // 
            textCell11.Bounds = new System.Drawing.Rectangle(0, 0, -1, 16);
            textCell11.CellSource.ConstantData = "CDU\'s por Agregação";
            textCell11.Name = "root";
            textCell11.RestrictSelectedTextToStart = false;
            // 
            // nodeTemplate6
            // 
            nodeTemplate6.CellTemplates.Add(textCell11);
            nodeTemplate6.ForeColor = System.Drawing.Color.White;
            nodeTemplate6.GradientBackColor = new Resco.Controls.AdvancedTree.GradientColor(System.Drawing.Color.DimGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.DarkGray, Resco.Controls.AdvancedTree.FillDirection.WestToEast);
            nodeTemplate6.Height = 20;
            nodeTemplate6.Name = "CDU\'s por Agregação";
            nodeTemplate6.UseGradient = true;
            nodeTemplate6.UseTemplateBackground = true;
            // 
            // textCell12
            // 
            textCell12.Bounds = new System.Drawing.Rectangle(0, 0, 60, 20);
            textCell12.CellSource.ColumnName = "NrCampo";
            textCell12.FormatString = "Campo {0}";
            textCell12.Name = "Campo";
            textCell12.RestrictSelectedTextToStart = false;
            // 
            // textCell13
            // 
            textCell13.Bounds = new System.Drawing.Rectangle(0, 20, 220, 20);
            textCell13.CellSource.ColumnName = "Descricao";
            textCell13.FormatString = "Descrição: {0}";
            textCell13.Name = "Descricao";
            textCell13.RestrictSelectedTextToStart = false;
            // 
            // nodeTemplate7
            // 
            nodeTemplate7.CellTemplates.Add(textCell12);
            nodeTemplate7.CellTemplates.Add(textCell13);
            nodeTemplate7.GradientBackColor = new Resco.Controls.AdvancedTree.GradientColor(System.Drawing.Color.DarkOrange, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLight, Resco.Controls.AdvancedTree.FillDirection.WestToEast);
            nodeTemplate7.Height = 40;
            nodeTemplate7.Name = "Dados Diversos";
            nodeTemplate7.UseGradient = true;
            nodeTemplate7.UseTemplateBackground = true;
            // 
            // textCell14
            // 
            textCell14.Bounds = new System.Drawing.Rectangle(0, 0, 60, 20);
            textCell14.CellSource.ColumnName = "NrTabela";
            textCell14.FormatString = "Tabela {0} - ";
            textCell14.Name = "Tabela";
            textCell14.RestrictSelectedTextToStart = false;
            // 
            // textCell15
            // 
            textCell15.Bounds = new System.Drawing.Rectangle(60, 0, 100, 20);
            textCell15.CellSource.ColumnName = "Descricao";
            textCell15.Name = "Descricao";
            textCell15.RestrictSelectedTextToStart = false;
            // 
            // textCell16
            // 
            textCell16.Bounds = new System.Drawing.Rectangle(0, 20, 60, 20);
            textCell16.CellSource.ColumnName = "Omissao";
            textCell16.FormatString = "Omissão: {0}";
            textCell16.Name = "Default";
            textCell16.RestrictSelectedTextToStart = false;
            // 
            // nodeTemplate8
            // 
            nodeTemplate8.CellTemplates.Add(textCell14);
            nodeTemplate8.CellTemplates.Add(textCell15);
            nodeTemplate8.CellTemplates.Add(textCell16);
            nodeTemplate8.ForeColor = System.Drawing.Color.White;
            nodeTemplate8.GradientBackColor = new Resco.Controls.AdvancedTree.GradientColor(System.Drawing.Color.DimGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.DarkGray, Resco.Controls.AdvancedTree.FillDirection.WestToEast);
            nodeTemplate8.Height = 40;
            nodeTemplate8.Name = "TabelaDiversos";
            nodeTemplate8.UseGradient = true;
            nodeTemplate8.UseTemplateBackground = true;
            // 
            // m_advTree
            // 
            this.m_advTree.Templates.Add(nodeTemplate1);
            this.m_advTree.Templates.Add(nodeTemplate2);
            this.m_advTree.Templates.Add(nodeTemplate3);
            this.m_advTree.Templates.Add(nodeTemplate4);
            this.m_advTree.Templates.Add(nodeTemplate5);
            this.m_advTree.Templates.Add(nodeTemplate6);
            this.m_advTree.Templates.Add(nodeTemplate7);
            this.m_advTree.Templates.Add(nodeTemplate8);
            this.m_advTree.TouchScrolling = true;
            this.m_advTree.UseGradient = true;
            // 
            // m_CtxMnu_Op
            // 
            this.m_CtxMnu_Op.MenuItems.Add(this.m_TBLInfoCtxMnu_back);
            // 
            // m_TBLInfoCtxMnu_back
            // 
            this.m_TBLInfoCtxMnu_back.Text = "Voltar";
            // 
            // Form_InfoTBL_Tree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_advTree);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_InfoTBL_Tree";
            this.Text = "InfoTBL";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Same as the two-argument constructor, with Ctx.Any as the context.
        /// </summary>
        public Form_InfoTBL_Tree(ETBL tbl)
            : this(tbl, Ctx.Any)
        {  }

        public Form_InfoTBL_Tree(ETBL tbl, Ctx ctx)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The database path is read from PDARegistry; LoadData opens a new connection with
            // this string.
            this.myConnectionString = string.Format("Data source = {0};", PDARegistry.DBPathFull);
            this.InitializeComponent();
            
            this.SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_advTree });


            HideTBarWinMenuBottomKBIcon();
            HideTBarWinMenuBottomLeftIcon();

            m_tbl = tbl;
            // Only CDU and EDiv set a title and a table name here.
            switch (m_tbl)
            {
                case ETBL.CDU:
                    m_iTitle.Text = "CDU's";
                    m_tblName = "TBL_CDU";
                    break;
                case ETBL.EDiv:
                    m_iTitle.Text = "Lista de Diversos";
                    m_tblName = "TBL_EnumDiversos";
                    break;
            }

            // LoadData must run before BindData, because BindData throws when m_dataSet is still
            // null.
            LoadData();
            BindData();

            Cursor.Current = Cursors.Default;
        }

        #endregion      

        /// <summary>
        /// Cria a tree com os dados
        /// </summary>
        private void BindData()
        {
            // m_dataSet stays null only if LoadData never created it.
            if (m_dataSet == null)
            {
                throw new NullReferenceException(string.Format("Ocorreu um erro ao ler a tabela {0}", m_tblName));
            }

            switch (m_tbl)
            {
                case ETBL.CDU:
                    // UpdateValues must run first because it creates the m_tableToInsert table
                    // that the loop reads; it adds that table to the set, so it can run only once
                    // per form.
                    UpdateValues();
                    int rowCount = m_dataSet.Tables[m_tableToInsert].Rows.Count; // Número de linhas
                    int columnCount = m_dataSet.Tables[m_tableToInsert].Columns.Count; // Número de Colunas

                    int b = 0;

                    DataRow tempRow;
                    TBLCDU.CDU_TipoTab tipoTabela;
                    for (; b < rowCount; b++)
                    {
                        // Todos os valores com o mesmo TipoTabela são agrupados
                        // Todos os valores com o mesmo TipoTabela + NrTabela são agrupados num subgrupo
                        tempRow = m_dataSet.Tables[m_tableToInsert].Rows[b];
                        tipoTabela = (TBLCDU.CDU_TipoTab)Convert.ToInt16(tempRow[0]);

                        // AddTableCDU consumes a whole TipoTabela group and leaves b on the
                        // group's last row, so the for increment moves on to the first row of the
                        // next group. Example: rows (Doc,1),(Doc,1),(Doc,2),(Lan,1) give a Doc
                        // node holding table 1 with two fields and table 2 with one field, then b
                        // becomes 3 for the Lan group.
                        AddTableCDU(ref tempRow, ref b, rowCount, tipoTabela);
                    }
                    break;
                case ETBL.EDiv:
                    AddTableDiversos();
                    break;
            }
        }
        /// <summary>
        /// Cria a tree com os dados
        /// </summary>
        private void AddTableDiversos()
        {
            // Obtem o número de linhas da tabela diversos
            int rowCount = m_dataSet.Tables[m_tblName].Rows.Count; // Número de Linhas



            BoundNode trTable = null;
            BoundNode trEnum = null;
            DataRow tempRow;

            // The increment clause leaves b unchanged, so only the inner loop moves through the
            // rows.
            for (int b = 0; b < rowCount; b--, b++)
            {
                tempRow = m_dataSet.Tables[m_tblName].Rows[b];

                int tableNr = Convert.ToInt16(tempRow[0]);
                short enumNr = Convert.ToInt16(tempRow[1]);

                // The first row of each NrTabela group becomes the table node, shown with template
                // 7.
                trTable = new BoundNode(tempRow);
                trTable.TemplateIndex = 7;
                trTable.SelectedTemplateIndex = 7;
                trTable.HidePlusMinus = true;

                do
                {
                    // A row with enum number 0 is passed over without adding a child node.
                    // Example: rows (1,0),(1,1),(1,2),(2,0) give table 1 with children for (1,1)
                    // and (1,2), after which b stops at 3.
                    if (enumNr == 0)
                    {
                        b++;
                        if (b >= rowCount) break;

                        tempRow = m_dataSet.Tables[m_tblName].Rows[b];

                        enumNr = Convert.ToInt16(tempRow[1]);


                    }
                    else
                    {
                        trEnum = new BoundNode(tempRow);
                        trEnum.TemplateIndex = 2;
                        trEnum.SelectedTemplateIndex = 6;
                        trEnum.HidePlusMinus = true;
                        trTable.Nodes.Add(trEnum);

                        b++;
                        if (b >= rowCount) break;
                        tempRow = m_dataSet.Tables[m_tblName].Rows[b];
                    }

                } while (tableNr == Convert.ToInt32(tempRow[0]));

                // Past the last row, the current table node is added and the walk ends.
                if (b >= rowCount)
                {
                    m_advTree.Nodes.Add(trTable);
                    break;
                }


                tempRow = m_dataSet.Tables[m_tblName].Rows[b];
                tableNr = Convert.ToInt16(tempRow[0]);

                m_advTree.Nodes.Add(trTable);
            }
        }
        /// <summary>
        /// Cria a tree com os dados
        /// </summary>
        private void AddTableCDU(ref DataRow row, ref int line, int rowCount, TBLCDU.CDU_TipoTab tpTab)
        {
            // b holds the TipoTabela of the current row and is compared with tpTab to detect the
            // end of the group.
            short b = Convert.ToInt16(row[0]);
            DataRow tempRow1 = row;


            BoundNode trTipoTab = null;
            BoundNode trTab;
            BoundNode trField;


            // Each kind gets a header node built from the group's first row with 0, 4 or 5, the
            // indexes of the three header templates. Unknown kinds return without moving line, so
            // the caller simply goes on to the next row.
            switch (tpTab)
            {
                case TBLCDU.CDU_TipoTab.Doc: 
                    trTipoTab = new BoundNode(0, 0, tempRow1);
                    break;
                case TBLCDU.CDU_TipoTab.Lan: 
                    trTipoTab = new BoundNode(4, 4, tempRow1);
                    break;
                case TBLCDU.CDU_TipoTab.Agr:
                    trTipoTab = new BoundNode(5, 5, tempRow1);
                    break;
                default:
                    return;
            }
            trTipoTab.HidePlusMinus = true;

            do
            {
                int NrTabela = Convert.ToInt32(row[1]);
                int NrCampo = Convert.ToInt32(row[2]);

                trTab = new BoundNode(tempRow1);
                trTab.TemplateIndex = 1;
                trTab.SelectedTemplateIndex = 1;
                trTab.HidePlusMinus = true;

                // Adds one field node per row while both TipoTabela and NrTabela stay the same;
                // this relies on the ORDER BY TipoTabela, NrTabela in LoadData.
                do
                {
                    trField = new BoundNode(tempRow1);
                    trField.TemplateIndex = 2;
                    trField.SelectedTemplateIndex = 3;
                    trField.HidePlusMinus = true;
                    trTab.Nodes.Add(trField);


                    // line and row are passed by reference, so the caller sees how far the walk
                    // got.
                    line++;
                    if (line >= rowCount) break;
                    row = m_dataSet.Tables[m_tableToInsert].Rows[line];

                    b = Convert.ToInt16(row[0]);
                    
                    tempRow1 = row;
                    

                } while (b == (int)tpTab
                    && NrTabela == Convert.ToInt32(row[1]));
                

                trTipoTab.Nodes.Add(trTab);
                if (line >= rowCount) break;
                row = m_dataSet.Tables[m_tableToInsert].Rows[line];
                tempRow1 = row;

                b = Convert.ToInt16(row[0]);



            } while (b == (int)tpTab);
            m_advTree.Nodes.Add(trTipoTab);
            // Steps back one row, because the caller's for loop increments line again.
            line--;
        }
        private void LoadData()
        {   
            try
            {
                if (m_dataSet == null)
                {
                    m_dataSet = new DataSet(m_tblName);
                }
                   
               
                // Clears any earlier rows so that a reload does not append duplicates.
                m_dataSet.Clear();
                using (SqlCeConnection con = new SqlCeConnection(this.myConnectionString))
                {
                    con.Open();
                        
                    // Constroi a query
                    string query;
                    // The sort order matches how the tree builders group rows: by type and table
                    // for CDU, and by table for the miscellaneous list.
                    if (m_tblName == "TBL_CDU")
                    {
                        query = string.Format("SELECT * FROM {0} ORDER BY {1},{2}", m_tblName, "TipoTabela", "NrTabela");
                    }
                    else if (m_tblName == "TBL_EnumDiversos")
                    {
                        query = string.Format("SELECT * FROM {0} ORDER BY {1}", m_tblName, "NrTabela");
                    }
                    else
                    {
                        query = string.Format("SELECT * FROM {0}", m_tblName);
                    }

                    SqlCeCommand cmd = new SqlCeCommand(query, con);
                    SqlCeDataAdapter adapter = new SqlCeDataAdapter();

                    adapter.SelectCommand = cmd;

                    // Realiza a query de preenche o data set
                    adapter.Fill(m_dataSet, m_tblName);


                    con.Close();
                }
            }
            catch (Exception)
            {
                // Se nao abrir gera uma exceçao
                throw new Exception(string.Format("Ocorreu um erro ao ler a tabela {0}", m_tblName));
            }
        }
        /// <summary>
        /// Builds a display copy of TBL_CDU. It reads source columns by position 0 to 7, so it
        /// depends on the physical column order.
        /// </summary>
        private void UpdateValues()
        {
            DataTable dt = new DataTable(m_tableToInsert);
            dt.Columns.Add("TipoTabela");
            dt.Columns.Add("NrTabela");
            dt.Columns.Add("NrCampo");
            dt.Columns.Add("AI");
            dt.Columns.Add("Flags");
            dt.Columns.Add("TipoDados");
            dt.Columns.Add("Tabela");
            dt.Columns.Add("Descricao");
            foreach (DataRow currentRow in m_dataSet.Tables[m_tblName].Rows)
            {
                DataRow dr = dt.NewRow();
                // copy all simple values
                dr["TipoTabela"] = currentRow[0];
                dr["NrTabela"] = currentRow[1];
                dr["NrCampo"] = currentRow[2];
                dr["AI"] = currentRow[3];
                // Any nonzero value in the fifth column becomes "S" and zero becomes "N"; for
                // example 4 shows as "S".
                dr["Flags"] = (Convert.ToInt16(currentRow[4]) == 0) ? "N" : "S";

                // A data type outside the four listed cases leaves TipoDados empty in the display
                // row.
                switch ((TBLCDU.CDU_TipoDados)Convert.ToInt16((currentRow[5])))
                {
                    case TBLCDU.CDU_TipoDados.String:
                        dr["TipoDados"] = "Alfa.";
                        break;
                    case TBLCDU.CDU_TipoDados.Numerico:
                        dr["TipoDados"] = "Numerico";
                        break;
                    case TBLCDU.CDU_TipoDados.Data:
                        dr["TipoDados"] = "Data";
                        break;
                    case TBLCDU.CDU_TipoDados.Combo:
                        dr["TipoDados"] = "Combo";
                        break;
                }

                dr["Tabela"] = currentRow[6];
                dr["Descricao"] = currentRow[7];

                dt.Rows.Add(dr);
            }
            m_dataSet.Tables.Add(dt);
        }
    }
}
