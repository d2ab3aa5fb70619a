/*
 * Lists the `TBL_UnL` rows of one article in a Resco `AdvancedList` fed directly by a SQL CE
 * command, and lets the user filter them by `CodUnL`. The constructor asserts its arguments, then
 * `InitComponent` sets the cell formats, row template and initial query, and `BindData` loads it.
 * `Search` rebuilds the command text, highlights the filter text in every template, and reloads
 * through `BindData`. The Closing handler disposes the list, after which `Search` does nothing.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using TI_PDA.Util;
using TI_PDA.Msg;
using System.Data.SqlServerCe;

using TI_PDA.BD;
using TI_PDA.BD.TBL;

namespace DraneTia.Forms
{
    public class Form_UnL : Form_Base_Search
    {
        #region Components

        private System.ComponentModel.IContainer components;
        private Resco.Controls.AdvancedList.AdvancedList m_advList;
        private Resco.Controls.AdvancedList.RowTemplate Normal;
        private Resco.Controls.AdvancedList.TextCell textCell1;
        private Resco.Controls.AdvancedList.TextCell C_QtdLN;
        private Resco.Controls.AdvancedList.RowTemplate Selected;
        private Resco.Controls.AdvancedList.TextCell textCell3;
        private Resco.Controls.AdvancedList.TextCell C_QtdLS;
        private Resco.Controls.AdvancedList.RowTemplate SelectRow;
        private Resco.Controls.AdvancedList.ButtonCell buttonCell1;
        private Resco.Controls.AdvancedList.TextCell textCell5;
        private Resco.Controls.AdvancedList.TextCell C_QtdLP;

        #endregion

        #region Class Variables
        /// <summary>
        /// Article id written into the WHERE clause of every query this form builds.
        /// </summary>
        private long m_AI_Art = 0;
        #endregion

        #region Constructor
        /// <summary>
        /// Constrói o formulario.
        /// </summary>
        public Form_UnL( long aiart, string codArt)
            : base(codArt)
        {
            // Preconditions: a non-empty article code and a non-zero article id.
            Trace.Assert(!string.IsNullOrEmpty(codArt), "[Form_UnL.Costrutor()] O codigo de artigo não pode ser nulo.");
            Trace.Assert(aiart!=0, "[Form_UnL.Costrutor()] O ID de artigo não pode ser nulo.");

            m_AI_Art = aiart;//id

            Cursor.Current = Cursors.WaitCursor;
            this.InitializeComponent();
            this.InitComponent();
            this.BindData();
            Cursor.Current = Cursors.Default;
        }
        #endregion Constructor

        #region Methods

        #region Init
        private void InitComponent()
        {
            #region Toolbar Local
            this.SetChildIndex(new Control[] { m_tBarWinMenuTop, m_panel_search, m_tBarWinMenuBottom, m_PnKB, m_advList });
            #endregion

            #region Quantity Cell Format
            // Replaces the designer's N3 formats with the company's decimal count. For example,
            // `DecQtd` 2 gives "QtdL.: {0:#,0.00}", which shows 1234.5 as 1,234.50 with the
            // current culture's separators.
            string str = new string('0', Program.Config.Company.DecQtd);
            this.C_QtdLN.FormatString = "QtdL.: {0:#,0." + str + "}";
            this.C_QtdLS.FormatString = "QtdL.: {0:#,0." + str + "}";
            this.C_QtdLP.FormatString = "QtdL.: {0:#,0." + str + "}"; 
            #endregion

            // Hands the list to the base field `m_advL`, so the base search helpers work on this
            // control.
            m_advL = m_advList;
            //------------------------
            // advL init
            //------------------------
            m_advL.DelayLoad = true;

            #region COMBO_BOX
            this.m_cmb_tpPesq.Items.Add("Código"); 
            #endregion

            #region AdvList Setup
            // The Pick context selects rows with the template that has the select button (index
            // 2); every other context uses `Selected`.
            this.m_advL.SelectedTemplateIndex = (this.m_ctx == QUAVADEX.Forms.Form_Base.Ctx.Pick) ?
                (int)TemplateIndex.PickRow : (int)TemplateIndex.Selected;
            
            // For aiart 15 this reads SELECT * FROM TBL_UnL WHERE AI_Art=15 ORDER BY CodUnL. The
            // connection string comes from the registry database path.
            this.m_advL.DbConnector.Command = new SqlCeCommand(
               String.Format("SELECT * FROM {0} WHERE {1}={2} ORDER BY {3}", 
               "TBL_UnL",
               "AI_Art",
               this.m_AI_Art, 
               "CodUnL")
               , new System.Data.SqlServerCe.SqlCeConnection(new ConnStr(PDARegistry.DBPathFull).ConnString));
            #endregion
            
            // Only one search column exists, so the combo is fixed on it and disabled.
            this.m_cmb_tpPesq.SelectedIndex = (int)CboxIndex.CodUnL;
            this.m_cmb_tpPesq.Enabled = false;

                    
        }
        /// <summary>
        /// Reloads the rows from the current command text and puts the active row on the first one.
        /// </summary>
        private void BindData()
        {
            m_advL.Reload();
            m_advL.ActiveRowIndex = 0;
        }
        #endregion init

        #region Quit

        /// <summary>
        /// Disposes the list and clears the field. Both `Quit` and `Search` check for null or
        /// disposed first, so repeated calls are harmless.
        /// </summary>
        private void Quit()
        {
            if (null != m_advL && !m_advL.IsDisposed)
            {
                m_advL.Dispose();
                m_advL = null;
            }
        }

        #endregion Quit

        private void Form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.Quit();
        }        

        #region Procedure Events & Overrides

        /// <summary>
        /// The filter clause is added only when the text is non-empty and differs from
        /// `m_sentence`. Quotes are doubled, so "A'B" becomes AND CodUnL LIKE '%A''B%'. ORDER BY is
        /// added only inside the `CodUnL` branch.
        /// </summary>
        protected override void Search(bool comboBoxndexChanded)
        {
            if ( null == m_advL || m_advL.IsDisposed) return;
            //----------------------------

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendFormat("SELECT * FROM {0} WHERE {1}={2} ", "TBL_UnL", "AI_Art", this.m_AI_Art );

            // Earlier highlights are cleared first, so an empty filter leaves none.
            this.ClearCellSelection();

            #region combo_box //clausule
            int selectedIndex = m_cmb_tpPesq.SelectedIndex;
            if (selectedIndex == (int)CboxIndex.CodUnL)
            {
                if (m_tb_Filter.Text != m_sentence &&
                    !String.IsNullOrEmpty(m_tb_Filter.Text))
                {
                    //define a cláusula 'WHERE'
                    sb.AppendFormat("AND {0} LIKE '%{1}%' ", "CodUnL", m_tb_Filter.Text.Replace("'", "''"));

                    // The designer names the code cell "C_CodUnL" in all three templates, so the
                    // match is highlighted whichever template draws the row.
                    this.SetCellSelection((int)TemplateIndex.Normal, "C_CodUnL", m_tb_Filter.Text);
                    this.SetCellSelection((int)TemplateIndex.Selected, "C_CodUnL", m_tb_Filter.Text);
                    this.SetCellSelection((int)TemplateIndex.PickRow, "C_CodUnL", m_tb_Filter.Text);
                }
                //define a cláusula 'ORDER'
                sb.AppendFormat("ORDER BY {0};", "CodUnL");
            }

            #endregion combo_box

            m_advL.DbConnector.CommandText = sb.ToString();
            this.BindData();
        }
        /// <summary>
        /// Matches the order of items added to `m_cmb_tpPesq`; "Código" is the only item, at 0.
        /// </summary>
        private enum CboxIndex
        {
            None = -1,
            CodUnL = 0
        }

        /// <summary>
        /// Matches the order in which `InitializeComponent` adds the templates: `Normal`,
        /// `Selected`, `SelectRow`.
        /// </summary>
        private enum TemplateIndex
        {
            None = -1,
            Normal = 0,
            Selected = 1,
            PickRow = 2,
        }

        
        #endregion

        #endregion Methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_UnL));
            this.m_advList = new Resco.Controls.AdvancedList.AdvancedList();
            this.textCell1 = new Resco.Controls.AdvancedList.TextCell();
            this.C_QtdLN = new Resco.Controls.AdvancedList.TextCell();
            this.Normal = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell3 = new Resco.Controls.AdvancedList.TextCell();
            this.C_QtdLS = new Resco.Controls.AdvancedList.TextCell();
            this.Selected = new Resco.Controls.AdvancedList.RowTemplate();
            this.buttonCell1 = new Resco.Controls.AdvancedList.ButtonCell();
            this.textCell5 = new Resco.Controls.AdvancedList.TextCell();
            this.C_QtdLP = new Resco.Controls.AdvancedList.TextCell();
            this.SelectRow = new Resco.Controls.AdvancedList.RowTemplate();
            this.SuspendLayout();
            // 
            // m_advList
            // 
            this.m_advList.AutoScroll = true;
            this.m_advList.BackColor = System.Drawing.Color.Black;
            this.m_advList.DataRows.Clear();
            this.m_advList.DelayLoad = true;
            this.m_advList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_advList.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.SystemColors.ControlLight, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.LightGray, Resco.Controls.AdvancedList.FillDirection.Vertical);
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
            this.m_advList.Templates.Add(this.SelectRow);
            this.m_advList.TouchScrolling = true;
            //
            // textCell1
            //
            this.textCell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell1.CellSource.ColumnName = "CodUnL";
            this.textCell1.DesignName = "textCell1";
            this.textCell1.FormatString = "Código: {0}";
            this.textCell1.Location = new System.Drawing.Point(4, 4);
            this.textCell1.Name = "C_CodUnL";
            this.textCell1.SelectedForeColor = System.Drawing.SystemColors.ControlText;
            this.textCell1.Size = new System.Drawing.Size(232, 16);
            this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            //
            // C_QtdLN
            //
            this.C_QtdLN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.C_QtdLN.CellSource.ColumnName = "QtdL";
            this.C_QtdLN.DesignName = "C_QtdLN";
            this.C_QtdLN.FormatString = "QtdL.: {0:N3}";
            this.C_QtdLN.Location = new System.Drawing.Point(4, 20);
            this.C_QtdLN.Name = "C_QtdL";
            this.C_QtdLN.Size = new System.Drawing.Size(232, 16);
            //
            // Normal
            //
            this.Normal.BackColor = System.Drawing.Color.Gainsboro;
            this.Normal.CellTemplates.Add(this.textCell1);
            this.Normal.CellTemplates.Add(this.C_QtdLN);
            this.Normal.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.Vertical);
            this.Normal.Height = 39;
            this.Normal.Name = "Normal";
            //
            // textCell3
            //
            this.textCell3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell3.CellSource.ColumnName = "CodUnL";
            this.textCell3.DesignName = "textCell3";
            this.textCell3.FormatString = "Código: {0}";
            this.textCell3.Location = new System.Drawing.Point(4, 4);
            this.textCell3.Name = "C_CodUnL";
            this.textCell3.SelectedForeColor = System.Drawing.SystemColors.ControlText;
            this.textCell3.Size = new System.Drawing.Size(232, 16);
            this.textCell3.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            //
            // C_QtdLS
            //
            this.C_QtdLS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.C_QtdLS.CellSource.ColumnName = "QtdL";
            this.C_QtdLS.DesignName = "C_QtdLS";
            this.C_QtdLS.FormatString = "QtdL.: {0:N3}";
            this.C_QtdLS.Location = new System.Drawing.Point(4, 20);
            this.C_QtdLS.Name = "C_QtdL";
            this.C_QtdLS.Size = new System.Drawing.Size(232, 16);
            //
            // Selected
            //
            this.Selected.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.Selected.CellTemplates.Add(this.textCell3);
            this.Selected.CellTemplates.Add(this.C_QtdLS);
            this.Selected.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.Vertical);
            this.Selected.Height = 39;
            this.Selected.Name = "Selected";
            //
            // buttonCell1
            //
            this.buttonCell1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCell1.DesignName = "buttonCell1";
            this.buttonCell1.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell1.ImageDefault")));
            this.buttonCell1.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell1.ImagePressed")));
            this.buttonCell1.Location = new System.Drawing.Point(197, 6);
            this.buttonCell1.Name = "BtnSelect";
            this.buttonCell1.Selectable = true;
            this.buttonCell1.Size = new System.Drawing.Size(36, 30);
            //
            // textCell5
            //
            this.textCell5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell5.CellSource.ColumnName = "CodUnL";
            this.textCell5.DesignName = "textCell5";
            this.textCell5.FormatString = "Código: {0}";
            this.textCell5.Location = new System.Drawing.Point(4, 4);
            this.textCell5.Name = "C_CodUnL";
            this.textCell5.SelectedForeColor = System.Drawing.SystemColors.ControlText;
            this.textCell5.Size = new System.Drawing.Size(192, 16);
            this.textCell5.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            //
            // C_QtdLP
            //
            this.C_QtdLP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.C_QtdLP.CellSource.ColumnName = "QtdL";
            this.C_QtdLP.DesignName = "C_QtdLP";
            this.C_QtdLP.FormatString = "QtdL.: {0:N3}";
            this.C_QtdLP.Location = new System.Drawing.Point(4, 20);
            this.C_QtdLP.Name = "C_QtdL";
            this.C_QtdLP.Size = new System.Drawing.Size(192, 16);
            //
            // SelectRow
            //
            this.SelectRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.SelectRow.CellTemplates.Add(this.buttonCell1);
            this.SelectRow.CellTemplates.Add(this.textCell5);
            this.SelectRow.CellTemplates.Add(this.C_QtdLP);
            this.SelectRow.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.Vertical);
            this.SelectRow.Height = 39;
            this.SelectRow.Name = "SelectRow";
            // 
            // Form_UnL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_advList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_UnL";
            this.Text = "Artigos";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_Closing);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
