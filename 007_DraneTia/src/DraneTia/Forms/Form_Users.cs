/*
 * Lists the rows of TBL_Users in a Resco AdvancedList that reads directly from a SQL CE query, and
 * lets the user filter the list by ID or by user name. The constructor wires up the list and its
 * default query, then loads it. Search rebuilds only the SQL text, from the combo choice and the
 * filter text, and then reloads the list. The Detail button on the selected row loads that user by
 * primary key and opens Form_Users_Edit to view it. The Delete button asks for confirmation,
 * refuses when the current user is an admin deleting their own row, then runs a DELETE and reloads
 * the list.
 */
using System;
using System.ComponentModel;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Resco.Controls.AdvancedList;
using TI_PDA.BD;
using TI_PDA.BD.TBL;
using TI_PDA.Ctrl;
using TI_PDA.Msg;
using TI_PDA.Util;

namespace DraneTia.Forms
{
    public class Form_Users : Form_Base_Search
    {
        #region Declarations

        private const string m_ItemID               = "ID";
        private const string m_ItemUtilizador       = "Utilizador";

        /// <summary>
        /// The user passed to the constructor; it is read only by the delete guard.
        /// </summary>
        private TBLUsers.RecordEx m_user;

        #endregion //Declarations

        #region Constructors and Window Cleanup
        public Form_Users(ref TBLUsers.RecordEx user)
            : base("Utilizadores")
        {
            this.m_user = user;

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            this.InitializeComponent();
            this.InitComponent();
            this.BindData(0);

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        #endregion // Constructors and Window Cleanup

        #region Methods

        private void InitComponent()
        {
            this.SetChildIndex(new System.Windows.Forms.Control[]{ m_tBarWinMenuTop,
                                                                   this.m_panel_search,
                                                                   m_tBarWinMenuBottom,
                                                                   this.m_PnKB,
                                                                   this.m_advlist
                                                                 });
            this.HideTBarWinMenuBottomLeftIconDeactivated();

            // Points the inherited m_advL at the designer's list, and the rest of the form works
            // through m_advL.
            this.m_advL = this.m_advlist;
            this.m_advL.DelayLoad = true;
            // Replaces the designer's template index, so that unselected rows use RowTemplate (0)
            // and the active row uses SelectedRowTemplate (1).
            this.m_advL.TemplateIndex = (int)TemplateIndex.Normal;
            this.m_advL.SelectedTemplateIndex = (int)TemplateIndex.Selected;
            this.m_advL.Click += new EventHandler(this.m_advL_Click);

            // These strings are the same constants that Search switches on, so the two must stay
            // identical.
            this.m_cmb_tpPesq.Items.Add(m_ItemID);
            this.m_cmb_tpPesq.Items.Add(m_ItemUtilizador);

            // The default query returns every user ordered by name. Search later replaces only
            // CommandText, so this connection stays in use.
            this.m_advL.DbConnector.Command = new SqlCeCommand(
                string.Format("SELECT * FROM {0} ORDER BY {1};",
                "TBL_Users", "UsrName"),
                new SqlCeConnection(new ConnStr(PDARegistry.DBPathFull).ConnString));

            this.m_cmb_tpPesq.SelectedIndex = 1;

            this.m_advL.Focus();
        }

        private void m_advL_Click(object sender, EventArgs e)
        {
            this.m_advL.Focus();
        }

        /// <summary>
        /// Reload runs the current command again; the given row then becomes active. Every caller
        /// passes 0.
        /// </summary>
        private void BindData(int activerowindex)
        {
            this.m_advL.Reload();
            this.m_advL.ActiveRowIndex = activerowindex;
        }

        private void m_advList_ButtonClick(object sender, CellEventArgs e)
        {
            if (this.m_advL.SelectedRow.Index == -1) return;

            // Takes column 0 of the row as the ID. With SELECT *, this depends on ID being the
            // first column of TBL_Users.
            long ID = Convert.ToInt64(this.m_advL.SelectedRow[0]);

            // These names match the designer: buttonCell3 is "m_btn_Detail" and buttonCell2 is
            // "m_btn_Delete".
            string cellname = e.Cell.Name;
            switch (cellname)
            {
                case "m_btn_Detail":
                    using (BD_Base Rbase = new BD_Base(PDARegistry.DBPathFull))
                    {
                        Rbase.OpenConnection();
                        using (DocUsers tbl = new DocUsers(Rbase))
                        {
                            object[] val = new object[] { ID };
                            TBLUsers.RecordEx user = null;
                            TBLUsers.Record rec = null;

                            // Passing the same value as both bounds of the primary-key index
                            // selects exactly the row with this ID. First returns null if the row
                            // no longer exists, and then no form opens.
                            tbl.Load(DocBase.TIndex.TBLUsers_PK_ID, val, val);
                            rec = tbl.First();
                            if (rec != null)
                            {
                                user = new TBLUsers.RecordEx(rec);

                                using (Form_Users_Edit frmdetail = new Form_Users_Edit(EditUserMode.ViewDetail, ref user, true))
                                {
                                    frmdetail.ShowDialog();
                                }
                            }
                        }
                    }
                    break;
                case "m_btn_Delete":
                    // Blocks only the case where the current user is an admin and the selected row
                    // is that same user. Other users can still be deleted.
                    if (this.m_user.IsAdmin() && this.m_user.ID == ID)
                    {
                        MsgBox.Info("Não é possível eliminar o utilizador Admin.");
                        return;
                    }

                    if (!MsgBox.YesAnswer_Critical("Tem a certeza que pretende aliminar o utilizador ?")) return;

                    using (BD_Base Rbase = new BD_Base(PDARegistry.DBPathFull))
                    {
                        Rbase.OpenConnection();

                        string cmd = string.Format("DELETE FROM {0} WHERE {1}={2};",
                                                    "TBL_Users", m_ItemID, ID);

                        // Any return of 0 or more counts as success, so a row already gone (0
                        // affected) still reloads the list and shows the success message.
                        bool success = (Rbase.ExecNonQuery(cmd) >= 0);
                        if (success)
                        {
                            this.BindData(0);
                            MsgBox.Info("O utilizador foi removido com sucesso.");
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Starts from "SELECT * FROM TBL_Users ", clears the previous match marking, then lets the
        /// chosen helper add the WHERE and ORDER BY clauses.
        /// </summary>
        protected override void Search(bool comboBoxndexChanded)
        {
            if (this.m_advL == null || this.m_advL.IsDisposed) return;

            StringBuilder q = new StringBuilder();
            q.AppendFormat("SELECT * FROM {0} ", "TBL_Users");

            this.ClearCellSelection();

            // If the combo has no selection, neither case matches and the query stays unfiltered
            // with no ORDER BY.
            switch ((string)this.m_cmb_tpPesq.SelectedItem)
            {
                case m_ItemID:
                    this.SearchByID(q);
                    break;
                case m_ItemUtilizador:
                    this.SearchByUtilizador(q);
                    break;
            }

            this.m_advL.DbConnector.CommandText = q.ToString();
            this.BindData(0);
        }

        private void SearchByID(StringBuilder q)
        {
            // The filter applies only when the text is non-empty and differs from m_sentence.
            // Otherwise the helper adds only the ordering.
            if (m_tb_Filter.Text != m_sentence && !string.IsNullOrEmpty(this.m_tb_Filter.Text))
            {
                // The parse only checks the input. For "12a" the error is shown and q stays
                // without WHERE or ORDER BY, so Search still reloads all users.
                try
                { Convert.ToInt32(this.m_tb_Filter.Text); }
                catch
                { MsgBox.Err("Número inválido"); return; }

                // The filter text goes into the query as typed, once it has parsed as a number.
                // For example, "7" gives "SELECT * FROM TBL_Users WHERE ID=7 ORDER BY ID;".
                q.AppendFormat("WHERE {0}={1} ", m_ItemID, m_tb_Filter.Text);
                // Sets the same value on the m_ID cell of both templates, so the match is marked
                // on a row whether or not it is active.
                this.SetCellSelection((int)TemplateIndex.Normal, "m_ID", m_tb_Filter.Text);
                this.SetCellSelection((int)TemplateIndex.Selected, "m_ID", m_tb_Filter.Text);
            }

            q.AppendFormat("ORDER BY {0};", m_ItemID);
        }

        private void SearchByUtilizador(StringBuilder q)
        {
            if (m_tb_Filter.Text != m_sentence && !string.IsNullOrEmpty(this.m_tb_Filter.Text))
            {
                // Single quotes are doubled so that the text stays inside the SQL literal. For
                // example, "an" gives "WHERE UsrName LIKE '%an%' ORDER BY UsrName;", which matches
                // the text anywhere in the name.
                q.AppendFormat("WHERE {0} LIKE '%{1}%' ", "UsrName", m_tb_Filter.Text.Replace("'", "''"));
                this.SetCellSelection((int)TemplateIndex.Normal, "m_UsrName", m_tb_Filter.Text);
                this.SetCellSelection((int)TemplateIndex.Selected, "m_UsrName", m_tb_Filter.Text);
            }

            q.AppendFormat("ORDER BY {0};", "UsrName");
        }

        /// <summary>
        /// Runs on Closing. After the list is disposed and the field set to null, Search returns at
        /// once.
        /// </summary>
        private void Quit()
        {
            if (this.m_advL != null || !this.m_advL.IsDisposed)
            {
                this.m_advL.Dispose();
                this.m_advL = null;
            }
        }

        private void Form_Closing(object sender, CancelEventArgs e)
        {
            this.Quit();
        }
        #endregion //Methods

        #region Auto generated code
        #region Properties
        /// <summary>
        /// The values equal the positions at which RowTemplate and SelectedRowTemplate are added to
        /// Templates.
        /// </summary>
        private enum TemplateIndex
        {
            None        = -1,
            Normal      = 0,
            Selected    = 1,
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private AdvancedList               m_advlist;
        private RowTemplate                RowTemplate;
        private TextCell                   textCell1;
        private TextCell                   textCell2;
        private RowTemplate                SelectedRowTemplate;
        private Cell                       cell1;
        private ButtonCell                 buttonCell2;
        private ButtonCell                 buttonCell3;
        private TextCell                   TextCell3;
        private TextCell                   TextCell4;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two templates. The normal row is 36 high and shows ID and name; the selected row
        /// is 75 high and adds the Detail and Delete buttons below the same two text cells.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Users));
            this.m_advlist = new Resco.Controls.AdvancedList.AdvancedList();
            this.textCell1 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell2 = new Resco.Controls.AdvancedList.TextCell();
            this.RowTemplate = new Resco.Controls.AdvancedList.RowTemplate();
            this.cell1 = new Resco.Controls.AdvancedList.Cell();
            this.buttonCell2 = new Resco.Controls.AdvancedList.ButtonCell();
            this.buttonCell3 = new Resco.Controls.AdvancedList.ButtonCell();
            this.TextCell3 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell4 = new Resco.Controls.AdvancedList.TextCell();
            this.SelectedRowTemplate = new Resco.Controls.AdvancedList.RowTemplate();
            this.SuspendLayout();
            // 
            // m_advlist
            // 
            this.m_advlist.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.m_advlist.DataRows.Clear();
            this.m_advlist.DelayLoad = true;
            this.m_advlist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_advlist.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
            this.m_advlist.GridColor = System.Drawing.Color.DimGray;
            this.m_advlist.KeyNavigation = true;
            this.m_advlist.Location = new System.Drawing.Point(0, 0);
            this.m_advlist.Name = "m_advlist";
            this.m_advlist.ScrollbarWidth = 5;
            this.m_advlist.SelectedTemplateIndex = 1;
            this.m_advlist.ShowScrollbar = false;
            this.m_advlist.Size = new System.Drawing.Size(240, 320);
            this.m_advlist.TabIndex = 3;
            this.m_advlist.TemplateIndex = 3;
            this.m_advlist.Templates.Add(this.RowTemplate);
            this.m_advlist.Templates.Add(this.SelectedRowTemplate);
            this.m_advlist.TouchScrolling = true;
            this.m_advlist.ButtonClick += new Resco.Controls.AdvancedList.ButtonEventHandler(this.m_advList_ButtonClick);
            // 
            // textCell1
            // 
            this.textCell1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textCell1.CellSource.ColumnName = "ID";
            this.textCell1.DesignName = "textCell1";
            this.textCell1.ForeColor = System.Drawing.Color.Black;
            this.textCell1.Location = new System.Drawing.Point(5, 3);
            this.textCell1.Name = "m_ID";
            this.textCell1.Size = new System.Drawing.Size(230, 16);
            this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // textCell2
            // 
            this.textCell2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textCell2.CellSource.ColumnName = "UsrName";
            this.textCell2.DesignName = "textCell2";
            this.textCell2.ForeColor = System.Drawing.Color.Black;
            this.textCell2.Location = new System.Drawing.Point(5, 18);
            this.textCell2.Name = "m_UsrName";
            this.textCell2.Size = new System.Drawing.Size(230, 16);
            this.textCell2.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // RowTemplate
            // 
            this.RowTemplate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.RowTemplate.CellTemplates.Add(this.textCell1);
            this.RowTemplate.CellTemplates.Add(this.textCell2);
            this.RowTemplate.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
            this.RowTemplate.Height = 36;
            this.RowTemplate.Name = "RowTemplate";
            // 
            // cell1
            // 
            this.cell1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cell1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.cell1.DesignName = "cell1";
            this.cell1.Location = new System.Drawing.Point(5, 33);
            this.cell1.Name = "CellButtonBar";
            this.cell1.Size = new System.Drawing.Size(230, 40);
            // 
            // buttonCell2
            // 
            this.buttonCell2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCell2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell2.CellSource.ConstantData = "-1";
            this.buttonCell2.DesignName = "buttonCell2";
            this.buttonCell2.ImageAlignment = Resco.Controls.AdvancedList.Alignment.Right;
            this.buttonCell2.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell2.ImageDefault")));
            this.buttonCell2.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell2.ImagePressed")));
            this.buttonCell2.Location = new System.Drawing.Point(178, 33);
            this.buttonCell2.Name = "m_btn_Delete";
            this.buttonCell2.PressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell2.PressedBorderColor = System.Drawing.Color.Black;
            this.buttonCell2.PressedForeColor = System.Drawing.Color.Black;
            this.buttonCell2.Selectable = true;
            this.buttonCell2.Size = new System.Drawing.Size(57, 40);
            this.buttonCell2.Text = "Apagar";
            this.buttonCell2.TextAlignment = Resco.Controls.AdvancedList.Alignment.Bottom;
            // 
            // buttonCell3
            // 
            this.buttonCell3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell3.CellSource.ConstantData = "-1";
            this.buttonCell3.DesignName = "buttonCell3";
            this.buttonCell3.ImageAlignment = Resco.Controls.AdvancedList.Alignment.Right;
            this.buttonCell3.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell3.ImageDefault")));
            this.buttonCell3.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell3.ImagePressed")));
            this.buttonCell3.Location = new System.Drawing.Point(5, 33);
            this.buttonCell3.Name = "m_btn_Detail";
            this.buttonCell3.PressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell3.PressedBorderColor = System.Drawing.Color.Black;
            this.buttonCell3.PressedForeColor = System.Drawing.Color.Black;
            this.buttonCell3.Selectable = true;
            this.buttonCell3.Size = new System.Drawing.Size(61, 40);
            this.buttonCell3.Text = "Detalhe";
            this.buttonCell3.TextAlignment = Resco.Controls.AdvancedList.Alignment.Bottom;
            // 
            // TextCell3
            // 
            this.TextCell3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.TextCell3.CellSource.ColumnName = "ID";
            this.TextCell3.DesignName = "TextCell3";
            this.TextCell3.ForeColor = System.Drawing.Color.Black;
            this.TextCell3.Location = new System.Drawing.Point(5, 3);
            this.TextCell3.Name = "m_ID";
            this.TextCell3.Size = new System.Drawing.Size(230, 16);
            this.TextCell3.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // TextCell4
            // 
            this.TextCell4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.TextCell4.CellSource.ColumnName = "UsrName";
            this.TextCell4.DesignName = "TextCell4";
            this.TextCell4.ForeColor = System.Drawing.Color.Black;
            this.TextCell4.Location = new System.Drawing.Point(5, 18);
            this.TextCell4.Name = "m_UsrName";
            this.TextCell4.Size = new System.Drawing.Size(230, 16);
            this.TextCell4.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // SelectedRowTemplate
            // 
            this.SelectedRowTemplate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.SelectedRowTemplate.CellTemplates.Add(this.cell1);
            this.SelectedRowTemplate.CellTemplates.Add(this.buttonCell2);
            this.SelectedRowTemplate.CellTemplates.Add(this.buttonCell3);
            this.SelectedRowTemplate.CellTemplates.Add(this.TextCell3);
            this.SelectedRowTemplate.CellTemplates.Add(this.TextCell4);
            this.SelectedRowTemplate.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Moccasin, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
            this.SelectedRowTemplate.Height = 75;
            this.SelectedRowTemplate.Name = "SelectedRowTemplate";
            // 
            // Form_ListUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_advlist);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_ListUser";
            this.Text = "Form_ListUser";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_Closing);
            this.ResumeLayout(false);

        }
        #endregion // Auto generated code
    }
}
