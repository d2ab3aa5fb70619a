/*
 * Shows the logistic units of one article in a full-screen list and lets the user step through
 * them with the arrow keys. The constructor stores the database object and the article id. The
 * Load event queries the units, wraps them in a DataView sorted by CodUnL and binds that view to
 * the list. If loading fails, an error message is shown and the form closes. Up and Down wrap
 * around at the ends of the list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Resco.Controls.AdvancedList;

namespace MelnoVex.Forms
{
    public class Form_ArtigosUnL : Form_Base
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Resco.Controls.AdvancedList.RowTemplate rowTemplate1 = new Resco.Controls.AdvancedList.RowTemplate();
            Resco.Controls.AdvancedList.TextCell cell1 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell cell2 = new Resco.Controls.AdvancedList.TextCell();
            m_advanceList = new Resco.Controls.AdvancedList.AdvancedList();
            SuspendLayout();
            // 
            // m_advanceList
            // 
            m_advanceList.BackColor = System.Drawing.Color.Black;
            m_advanceList.DataRows.Clear();
            m_advanceList.DelayLoad = true;
            m_advanceList.Dock = System.Windows.Forms.DockStyle.Fill;
            m_advanceList.GridColor = System.Drawing.Color.DimGray;
            m_advanceList.Location = new System.Drawing.Point(0, 0);
            m_advanceList.Name = "m_advanceList";
            m_advanceList.SelectedTemplateIndex = 1;
            m_advanceList.ShowScrollbar = false;
            m_advanceList.Size = new System.Drawing.Size(240, 320);
            m_advanceList.TabIndex = 0;
            rowTemplate1.BackColor = System.Drawing.Color.Gainsboro;
            cell1.Anchor = System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right;
            cell1.CellSource.ColumnName = "CodUnL";
            cell1.Location = new System.Drawing.Point(0, 4);
            cell1.Name = "TextCellDesign";
            cell1.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            cell1.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            cell1.Size = new System.Drawing.Size(194, 16);
            cell1.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            cell2.Alignment = Resco.Controls.AdvancedList.Alignment.Right;
            cell2.Anchor = System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Right;
            cell2.CellSource.ColumnName = "QtdL";
            cell2.FormatString = "{0:F}";
            cell2.Location = new System.Drawing.Point(198, 4);
            cell2.Name = "TextCellQty";
            cell2.SelectedBackColor = System.Drawing.Color.Transparent;
            cell2.SelectedForeColor = System.Drawing.Color.Transparent;
            cell2.Size = new System.Drawing.Size(40, 16);
            rowTemplate1.CellTemplates.Add(cell1);
            rowTemplate1.CellTemplates.Add(cell2);
            rowTemplate1.Height = 24;
            rowTemplate1.Name = "Normal";
            m_advanceList.Templates.Add(rowTemplate1);
            m_advanceList.TouchScrolling = true;
            m_advanceList.Click += new System.EventHandler(m_advanceList_Click);
            m_advanceList.KeyDown += new System.Windows.Forms.KeyEventHandler(m_advanceList_KeyDown);
            // 
            // Form_ArtigosUnL
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            AutoScroll = true;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(240, 320);
            ControlBox = false;
            Controls.Add(m_advanceList);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Location = new System.Drawing.Point(0, 0);
            MinimizeBox = false;
            Name = "Form_ArtigosUnL";
            Text = "Artigos";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            Load += new System.EventHandler(Form_Artigos_Load);
            ResumeLayout(false);
        }

        #endregion

        private Resco.Controls.AdvancedList.AdvancedList m_advanceList;
        private MelnoVex.BD.BDGest m_db;
        /// <summary>
        /// Article id passed to the query in LoadDataView; it is set once in the constructor.
        /// </summary>
        private int m_Ai_Art;
        /// <summary>
        /// Sorted view over the loaded table; it is the list's data source.
        /// </summary>
        private DataView m_dv;

        #region Properties
        private string m_CodUnl = "";
        #endregion

        #region Constructor
        public Form_ArtigosUnL(MelnoVex.BD.BDGest db, int Ai_Art)
            : base("Unidades Logísticas")
        {
            InitializeComponent();

            InitComponent();

            m_db = db;
            m_Ai_Art = Ai_Art;

            // The designer adds only one row template, at index 0, so selected rows are switched
            // to use that template.
            m_advanceList.SelectedTemplateIndex = 0;
        }

        private void InitComponent()
        {
            // SetChildIndex(…, 0) moves each control to the front in turn. The list, moved last,
            // ends up frontmost, followed by the bottom bar and then the top bar. This runs after
            // InitializeComponent, so m_advanceList already exists.
            this.Controls.SetChildIndex(this.m_tBarWinMenuTop, 0);
            this.Controls.SetChildIndex(this.m_tBarWinMenuBottom, 0);
            this.Controls.SetChildIndex(this.m_advanceList, 0);
        }
        #endregion

        #region Events
        private void Form_Artigos_Load(object sender, EventArgs e) {

            Cursor.Current = Cursors.WaitCursor;

            if (!LoadDataView())
            {
                TI_PDA.MsgBox.ShowMsgBox.ShowErr("Erro ao carregar a lista de artigos!");
                this.Close();
                return;
            }
            m_advanceList.Focus();

            Cursor.Current = Cursors.Default;

        }
        #endregion

        #region Properties
        public string CodUnL
        {
            get { return m_CodUnl; }
        }
        #endregion

        #region Methods
        private void ChangeKeyboadLayout()
        {
            // Toggles the keyboard panel between its numeric and alphabetic layouts, depending on
            // which is showing.
            if (m_PnKeyboard.IsKeyBoardNumeric)
                m_PnKeyboard.ChangeToAlfabetic();
            else
                m_PnKeyboard.ChangeToNumeric();
        }

        /// <summary>
        /// Sets the highlighted text of the named text cell in the given row template;
        /// ClearTemplateSelection resets it to an empty string.
        /// </summary>
        private void SetTemplateSelection(int template, string textCellName, string value)
        {
            ((TextCell)m_advanceList.Templates[template].CellTemplates[textCellName]).SelectedText = value;
        }

        private void ClearTemplateSelection(int template, string textCellName)
        {
            ((TextCell)m_advanceList.Templates[template].CellTemplates[textCellName]).SelectedText = "";
        }
        #endregion

        #region DataBase Operations
        private bool LoadDataView()
        {
            DataTable dvItemsList = m_db.LoadDataFromDB(TI_PDA.BD.Queries.SELECT_Queries.GetTBL_UnL(m_Ai_Art), "TBL_UnL");
            if (dvItemsList == null) return false;
            // The empty filter keeps every current row, and rows are sorted ascending by CodUnL.
            m_dv = new DataView(dvItemsList, "", "CodUnL" , DataViewRowState.CurrentRows);
            m_advanceList.DataSource = m_dv;
            if (m_dv == null) return false;
            // Starts the selection at the first row, so the first arrow key moves from the top.
            m_advanceList.ActiveRowIndex = 0;
            return true;
        }
        #endregion

        private void m_advanceList_Click(object sender, EventArgs e)
        {
            m_advanceList.Focus();
        }

        private void m_advanceList_KeyDown(object sender, KeyEventArgs e)
        {
            Move(e);
        }

        private void Move(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Down: MoveDown();
                    break;
                case Keys.Up: MoveUp();
                    break;
                default:
                    return;
            }
            // Only Up and Down reach this line and are marked handled; any other key returns early
            // and keeps its default processing.
            e.Handled = true;
        }

        private void MoveUp() {
            // Wraps from the first row to the last. For example, with 5 rows, index 0 becomes 4
            // and any other index decreases by one.
            if (m_advanceList.ActiveRowIndex > 0)
                m_advanceList.ActiveRowIndex--;
            else
                m_advanceList.ActiveRowIndex = m_advanceList.DataRows.Count - 1;
        }

        private void MoveDown() {
            // Wraps from the last row to the first. For example, with 5 rows, index 4 becomes 0
            // and indexes 0 to 3 increase by one.
            if (m_advanceList.DataRows.Count - 1 > m_advanceList.ActiveRowIndex)
                m_advanceList.ActiveRowIndex++;
            else
                m_advanceList.ActiveRowIndex = 0;
        }
    }
}
