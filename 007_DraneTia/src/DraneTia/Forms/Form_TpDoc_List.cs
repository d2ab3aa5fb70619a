/*
 * Shows the rows of a document-type table in an AdvancedList, and lets the user create, edit and
 * delete those records and copy the table to and from a text file. The constructor runs
 * InitializeComponent, then InitComponent, which opens m_db, assigns the inherited m_advL and
 * gives it its SELECT command. BindData then reloads the list. Edit and delete buttons in the
 * selected-row template lead to EditDoc and RemoveDoc, and the left bottom toolbar item leads to
 * NewDoc. The context menu leads to ImportTable and ExportTable, which read and write FILECONFIG
 * with their own database connections. Closing the form releases the list connector and disposes
 * m_db.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Resco.Controls.AdvancedList;

namespace DraneTia.Forms
{
    /// <summary>
    /// m_advL, m_iKB, the toolbars and the keyboard panel used below are not declared here and come
    /// from QUAVADEX.Forms.Form_Base.
    /// </summary>
    public class Form_TpDoc_List : QUAVADEX.Forms.Form_Base
    {
        #region private_const

        /// <summary>
        /// Identifica o ficheiro a importar\exportar
        /// </summary>
        private const string FILECONFIG = @"\TpDoc.txt";

        #endregion

        /// <summary>
        /// Normal and Selected match the order in which InitializeComponent adds templates to
        /// m_advList.Templates: RowTemplate is added first (0) and SelectedRowTemplate second (1).
        /// </summary>
        private enum TemplateIndex
        {
            None = -1,
            Normal = 0,
            Selected = 1
        }

        #region M_CONTROLS

        private System.ComponentModel.IContainer components;
        private ImageList m_ImgLst;
        private AdvancedList m_advList;
        private RowTemplate RowTemplate;
        private TextCell textCell1;
        private TextCell textCell2;
        private RowTemplate SelectedRowTemplate;
        private Cell cell1;
        private ButtonCell buttonCell1;
        private ButtonCell buttonCell2;
        private TextCell textCell3;
        private TextCell textCell4;
        private ContextMenu m_CMnu;
        private MenuItem m_cmnu_imptable;
        private MenuItem m_cmnu_exptable;

        #endregion

        #region TDRecord
        /// <summary>
        /// Registo que define um tipo de documento
        /// </summary>
        private struct TDRecord
        {
            /// <summary>
            /// Holds one parsed line of the import file. Fields not present in the line keep their
            /// default of zero or null.
            /// </summary>
            public Int64 TpDoc;
            public Int64 Flags;
            public string Design;
            public Int16 NrVias;
            public string LastSignature;
            public Int16 SAFTTpDoc;
            public Int64 LastNrDoc;
            public Int64 LastDateDoc;
            public Int16 VerSign;
            public string PosDef;
            public Int64 TpDocPoc;
        }
        #endregion

        #region protected_override

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_TpDoc_List));
            this.m_ImgLst = new System.Windows.Forms.ImageList();
            this.m_advList = new Resco.Controls.AdvancedList.AdvancedList();
            this.RowTemplate = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell1 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell2 = new Resco.Controls.AdvancedList.TextCell();
            this.SelectedRowTemplate = new Resco.Controls.AdvancedList.RowTemplate();
            this.cell1 = new Resco.Controls.AdvancedList.Cell();
            this.buttonCell1 = new Resco.Controls.AdvancedList.ButtonCell();
            this.buttonCell2 = new Resco.Controls.AdvancedList.ButtonCell();
            this.textCell3 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell4 = new Resco.Controls.AdvancedList.TextCell();
            this.m_CMnu = new System.Windows.Forms.ContextMenu();
            this.m_cmnu_imptable = new System.Windows.Forms.MenuItem();
            this.m_cmnu_exptable = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // m_ImgLst
            // 
            this.m_ImgLst.ImageSize = new System.Drawing.Size(20, 26);
            this.m_ImgLst.Images.Clear();
            this.m_ImgLst.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            // 
            // m_advList
            // 
            this.m_advList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.m_advList.DataRows.Clear();
            this.m_advList.DelayLoad = true;
            this.m_advList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_advList.FooterRow = new Resco.Controls.AdvancedList.HeaderRow(2, new string[] {
                        resources.GetString("m_advList.FooterRow")});
            this.m_advList.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.SystemColors.ControlLight, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.DarkGray, Resco.Controls.AdvancedList.FillDirection.Vertical);
            this.m_advList.GridColor = System.Drawing.Color.DimGray;
            this.m_advList.KeyNavigation = true;
            this.m_advList.Location = new System.Drawing.Point(0, 0);
            this.m_advList.Name = "m_advList";
            this.m_advList.ScrollbarWidth = 5;
            this.m_advList.SelectedTemplateIndex = 1;
            this.m_advList.ShowFooter = true;
            this.m_advList.ShowScrollbar = false;
            this.m_advList.Size = new System.Drawing.Size(240, 320);
            this.m_advList.TabIndex = 3;
            this.m_advList.TemplateIndex = 3;
            this.m_advList.Templates.Add(this.RowTemplate);
            this.m_advList.Templates.Add(this.SelectedRowTemplate);
            this.m_advList.TouchScrolling = true;
            this.m_advList.ContextMenu = this.m_CMnu;
            this.m_advList.ButtonClick += new Resco.Controls.AdvancedList.ButtonEventHandler(this.m_advList_ButtonClick);
            this.m_advList.ValidateData += new Resco.Controls.AdvancedList.ValidateDataEventHandler(this.m_advList_ValidateData);
            this.m_advList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_advList_KeyDown);
            // 
            // RowTemplate
            // 
            this.RowTemplate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.RowTemplate.CellTemplates.Add(this.textCell1);
            this.RowTemplate.CellTemplates.Add(this.textCell2);
            this.RowTemplate.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.Vertical);
            this.RowTemplate.Height = 26;
            this.RowTemplate.Name = "RowTemplate";
            // 
            // textCell1
            // 
            this.textCell1.CellSource.ColumnName = "TpDoc";
            this.textCell1.DesignName = "textCell1";
            this.textCell1.ForeColor = System.Drawing.Color.Black;
            this.textCell1.Location = new System.Drawing.Point(5, 5);
            this.textCell1.Name = "m_TpDoc";
            this.textCell1.Size = new System.Drawing.Size(48, 16);
            this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // textCell2
            // 
            this.textCell2.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.textCell2.CellSource.ColumnName = "Design";
            this.textCell2.DesignName = "textCell2";
            this.textCell2.ForeColor = System.Drawing.Color.Black;
            this.textCell2.Location = new System.Drawing.Point(52, 5);
            this.textCell2.Name = "m_Design";
            this.textCell2.Size = new System.Drawing.Size(180, 16);
            this.textCell2.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // SelectedRowTemplate
            // 
            this.SelectedRowTemplate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.SelectedRowTemplate.CellTemplates.Add(this.cell1);
            this.SelectedRowTemplate.CellTemplates.Add(this.buttonCell1);
            this.SelectedRowTemplate.CellTemplates.Add(this.buttonCell2);
            this.SelectedRowTemplate.CellTemplates.Add(this.textCell3);
            this.SelectedRowTemplate.CellTemplates.Add(this.textCell4);
            this.SelectedRowTemplate.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Moccasin, Resco.Controls.AdvancedList.FillDirection.Vertical);
            this.SelectedRowTemplate.Height = 75;
            this.SelectedRowTemplate.Name = "SelectedRowTemplate";
            // 
            // cell1
            // 
            this.cell1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.cell1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.cell1.DesignName = "cell1";
            this.cell1.Location = new System.Drawing.Point(8, 25);
            this.cell1.Name = "CellButtonBar";
            this.cell1.Size = new System.Drawing.Size(224, 40);
            // 
            // buttonCell1
            // 
            this.buttonCell1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell1.CellSource.ConstantData = "-1";
            this.buttonCell1.DesignName = "buttonCell1";
            this.buttonCell1.ImageAlignment = Resco.Controls.AdvancedList.Alignment.TopCenter;
            this.buttonCell1.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell1.ImageDefault")));
            this.buttonCell1.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell1.ImagePressed")));
            this.buttonCell1.Location = new System.Drawing.Point(9, 25);
            this.buttonCell1.Name = "m_btn_Edit";
            this.buttonCell1.PressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell1.PressedBorderColor = System.Drawing.Color.Black;
            this.buttonCell1.PressedForeColor = System.Drawing.Color.Black;
            this.buttonCell1.Selectable = true;
            this.buttonCell1.Size = new System.Drawing.Size(46, 40);
            this.buttonCell1.Text = "Editar";
            this.buttonCell1.TextAlignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            // 
            // buttonCell2
            // 
            this.buttonCell2.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.buttonCell2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell2.CellSource.ConstantData = "-1";
            this.buttonCell2.DesignName = "buttonCell2";
            this.buttonCell2.ImageAlignment = Resco.Controls.AdvancedList.Alignment.TopCenter;
            this.buttonCell2.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell2.ImageDefault")));
            this.buttonCell2.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell2.ImagePressed")));
            this.buttonCell2.Location = new System.Drawing.Point(186, 25);
            this.buttonCell2.Name = "m_btn_Delete";
            this.buttonCell2.PressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell2.PressedBorderColor = System.Drawing.Color.Black;
            this.buttonCell2.PressedForeColor = System.Drawing.Color.Black;
            this.buttonCell2.Selectable = true;
            this.buttonCell2.Size = new System.Drawing.Size(46, 40);
            this.buttonCell2.Text = "Apagar";
            this.buttonCell2.TextAlignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            // 
            // textCell3
            // 
            this.textCell3.CellSource.ColumnName = "TpDoc";
            this.textCell3.DesignName = "textCell3";
            this.textCell3.ForeColor = System.Drawing.Color.Black;
            this.textCell3.Location = new System.Drawing.Point(5, 5);
            this.textCell3.Name = "m_TpDoc";
            this.textCell3.Size = new System.Drawing.Size(48, 16);
            this.textCell3.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // textCell4
            // 
            this.textCell4.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.textCell4.CellSource.ColumnName = "Design";
            this.textCell4.DesignName = "textCell4";
            this.textCell4.ForeColor = System.Drawing.Color.Black;
            this.textCell4.Location = new System.Drawing.Point(52, 5);
            this.textCell4.Name = "m_Design";
            this.textCell4.Size = new System.Drawing.Size(180, 16);
            this.textCell4.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // m_CMnu
            // 
            this.m_CMnu.MenuItems.Add(this.m_cmnu_imptable);
            this.m_CMnu.MenuItems.Add(this.m_cmnu_exptable);
            this.m_CMnu.Popup += new System.EventHandler(this.m_CMnu_Popup);
            // 
            // m_cmnu_imptable
            // 
            this.m_cmnu_imptable.Text = "Importar";
            this.m_cmnu_imptable.Click += new System.EventHandler(this.m_cmnu_imptable_Click);
            // 
            // m_cmnu_exptable
            // 
            this.m_cmnu_exptable.Text = "Exportar";
            this.m_cmnu_exptable.Click += new System.EventHandler(this.m_cmnu_exptable_Click);
            // 
            // Form_TpDoc_List
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_advList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_TpDoc_List";
            this.Text = "Doc. de Armazém";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_ListDocs_Closing);
            this.ResumeLayout(false);

        }
        #endregion

        #region M_VARS

        /// <summary>
        /// Opened in InitComponent and used by the delete path (HasAssociatedDocuments and
        /// RemoveDoc). Disposed and set to null in OnClosing. Import and export open separate
        /// BD_Base instances instead.
        /// </summary>
        QUAVADEX.BD.BD_Base m_db = new QUAVADEX.BD.BD_Base(QUAVADEX.Util.PDARegistry.DBPathFull);

        #endregion

        #region constructor

        /// <summary>
        /// Construtor da classe
        /// </summary>
        public Form_TpDoc_List() : base("Documentos")
        {
            // The wait cursor covers designer setup, opening the connection and the first reload.
            Cursor.Current = Cursors.WaitCursor;
            InitializeComponent();
            InitComponent();

            // Must run after InitComponent, which assigns m_advL and the command that Reload
            // executes.
            BindData(0);

            Cursor.Current = Cursors.Default;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Incializar o componente
        /// </summary>
        private void InitComponent()
        {
            this.SuspendLayout();

            this.SetChildIndex(new Control[] { this.m_tBarWinMenuTop, this.m_tBarWinMenuBottom, this.m_PnKB, this.m_advList });

            m_db.OpenConnection();

            //referenciar...
            m_advL = m_advList;
            // These settings override the designer values. ShowScrollbar changes from false to
            // true, the width from 5 to 3, and TemplateIndex from 3 (no template at that index) to
            // 0.
            m_advL.ScrollbarWidth = 3;
            m_advL.ShowScrollbar = true;
            m_advL.DelayLoad = true;
            this.m_advList.TemplateIndex = (Int32) TemplateIndex.Normal;
            this.m_advList.SelectedTemplateIndex = (Int32) TemplateIndex.Selected;

            //desactivar
            m_iKB.Enabled = false;
            // The keyboard item is made inert and invisible by disabling it and clearing both
            // images.
            m_iKB.ImageDefault = null;
            m_iKB.ImagePressed = null;

            //adicionar
            this.SetLeftBottomItem("m_New", "Criar Doc.");

            // After layout resumes, the list gets its own SqlCeConnection built from the same
            // database path, separate from m_db. Its command selects every column ordered by
            // TpDoc, and BindData runs it through Reload.
            this.ResumeLayout(false);

            //preparar a bd para saber todos os registos
            m_advL.DbConnector.Command =
                new SqlCeCommand(string.Format("SELECT * FROM {0} ORDER BY {1};",
                                               TI_PDA.BD.TBL.TBLTpDoc.__TBLName,
                                               TI_PDA.BD.TBL.TBLTpDoc.Col.TpDoc),
                                 new SqlCeConnection(
                                     new TI_PDA.BD.ConnStr(QUAVADEX.Util.PDARegistry.DBPathFull).ConnString));
        }

        /// <summary>
        /// Carregar os dados
        /// </summary>
        private void BindData(int activerowindex)
        {
            //Recarrega
            m_advL.Reload();

            // The index is set after Reload so that it applies to the freshly loaded rows.
            m_advL.ActiveRowIndex = activerowindex;
        }

        /// <summary>
        /// Editar e gravar um documento
        /// </summary>
        /// <param name="tpdoc">Tipo de documento a editar</param>
        /// <param name="selIdx">Linha seleccionada na lista</param>
        private Int32 EditDoc(Int64 tpdoc, int selIdx)
        {
            Action action;

            // The dialog is disposed when the using block ends. The list is reloaded after
            // ShowDialog returns, whatever the dialog result. A negative selIdx is clamped, so -1
            // becomes row 0.
            using (Form_TpDoc_Edit dlg = new Form_TpDoc_Edit())
            {
                //carregar os dados para o dialogo
                action = delegate { dlg.LoadData(tpdoc); };
                CursorState(action);

                //apresentar o dialogo
                dlg.ShowDialog();

                //Rebind...
                //Try to keep user where he was.
                BindData(selIdx < 0 ? 0 : selIdx);
            }

            // Every path returns 0, and the caller ignores the value.
            return 0;
        }

        /// <summary>
        /// Criar e guardar um novo documento
        /// </summary>
        private Int32 NewDoc()
        {
            Action action;

            // LoadData with no argument prepares a new record. Afterwards the list reloads at row
            // 0, because the new row's position under the TpDoc ordering is not known here.
            using (Form_TpDoc_Edit frm = new Form_TpDoc_Edit())
            {
                action = delegate { frm.LoadData(); };
                CursorState(action);

                //apresentar o novo documento
                frm.ShowDialog();

                //Rebind...
                BindData(0);
            }

            return 0;
        }

        /// <summary>
        /// Remover um documento
        /// </summary>
        /// <param name="tpdoc">Tipo de documento a remover</param>
        /// <param name="db">Base de dados</param>
        private Int32 RemoveDoc(Int64 tpdoc, QUAVADEX.BD.BD_Base db)
        {
            // The same key is passed as lower and upper bound, so only the record with exactly
            // this TpDoc is loaded. The method returns -1 when access flags forbid deletion or
            // Delete fails, and 0 after a delete or when no record matches.
            using (QUAVADEX.BD.TBL.DocTpDoc DA = new QUAVADEX.BD.TBL.DocTpDoc(db))
            {
                TI_PDA.BD.TBL.TBLTpDoc.Record rec = null;
                object[] key = new object[] { tpdoc };

                DA.Load(QUAVADEX.BD.TBL.DocBase.TIndex.TBLTpDoc_PK_TpDoc, key, key);
                rec = DA.First();
                if (rec != null)
                {
                    // FlagAcesso is cast to UInt64 for the permission check. The error message
                    // shows the TpDoc in its decoded form.
                    if (TI_PDA.BD.TBL.TBLTpDoc.NaoPodeDestruirDoc((UInt64)rec.FlagAcesso))
                    {
                        TI_PDA.Msg.MsgBox.Err("Não tem permissão para eliminar a série " + QUAVADEX.BD.TBL.Docum.Decode((UInt32)rec.TpDoc));
                        return -1;
                    }
                    else
                    {
                        // A failed delete returns -1 without a message of its own here, so the
                        // caller shows nothing.
                        if (DA.Delete(QUAVADEX.BD.TBL.DocBase.DeleteMode.ByUser) == false)
                        {
                            return -1;
                        }
                        else
                        {
                            // The list reloads at row 0 because the deleted row's index no longer
                            // exists.
                            BindData(0);
                            return 0;
                        }
                    }
                }
            }

            return 0;
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Menu principal de baixo
        /// </summary>
        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            // A negative SelectedIndex means no item is selected. Otherwise the index is cast to
            // TBarBottom.
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
                return;

            //converter...
            QUAVADEX.Forms.Form_Base.TBarBottom n = (QUAVADEX.Forms.Form_Base.TBarBottom)m_tBarWinMenuBottom.SelectedIndex;
            switch (n)
            {
                //novo
                case QUAVADEX.Forms.Form_Base.TBarBottom.iLeft:
                    // iLeft is the item labelled "Criar Doc." by SetLeftBottomItem in
                    // InitComponent. Every other item falls through to the base handler.
                    NewDoc();
                    break;

                default:
                    base.m_tBarWinMenuBottom_ItemEntered(sender, e);
                    break;
            }
        }

        #endregion

        #region eventos

        /// <summary>
        /// Quando um botao é clicado da lista de documentos
        /// </summary>
        private void m_advList_ButtonClick(object sender, CellEventArgs e)
        {
            // SelectedRow is read next, so a click with no active row is ignored.
            if (m_advL.ActiveRowIndex < 0) return;

            // ValidateData replaces column 0 with the Docum.Decode text. When TpDoc is that
            // column, the string read here is that form, and DocTpDoc.Decode converts it back to
            // the Int64 key.
            Int64 tpdoc = QUAVADEX.BD.TBL.DocTpDoc.Decode(m_advL.SelectedRow[TI_PDA.BD.TBL.TBLTpDoc.Col.TpDoc].ToString());

            // Cases match the Name values set in the designer: buttonCell1 is "m_btn_Edit" and
            // buttonCell2 is "m_btn_Delete". Clicks on any other cell do nothing.
            switch (e.Cell.Name)
            {
                //editar
                case "m_btn_Edit":
                    EditDoc(tpdoc, m_advL.ActiveRowIndex);
                    break;

                //apagar
                case "m_btn_Delete":
                    // The steps run in order: confirm, then check for associated documents through
                    // m_db, then remove. Any "break" before RemoveDoc leaves the record in place.
                    if (TI_PDA.Msg.MsgBox.YesAnswer_Critical("Tem a certeza que pretende eliminar a série de documentos?"))
                    {
                        if (QUAVADEX.BD.TBL.DocTpDoc.HasAssociatedDocuments(m_db, tpdoc))
                        {
                            TI_PDA.Msg.MsgBox.Err("Existem documentos associados a esta série. Não é possível continuar com a operação.");
                            break;
                        }

                        // The success message appears only when RemoveDoc returns 0.
                        if (RemoveDoc(tpdoc, m_db) == 0) TI_PDA.Msg.MsgBox.Info("O documento foi removido com sucesso.");
                    }
                    break;
            }
        }

        /// <summary>
        /// Quando o ecran é fechado
        /// </summary>
        void OnClosing()
        {
            // The IsDisposed check and resetting m_db to null mean a second call does not dispose
            // the database again.
            m_advL.CloseConnector();
            if (this.m_db != null && !this.m_db.IsDisposed)
            {
                this.m_db.Dispose();
                this.m_db = null;
            }
        }

        /// <summary>
        /// Validação de dados na lista...
        /// </summary>
        private void m_advList_ValidateData(object sender, ValidateDataArgs e)
        {
            // The unboxing cast requires column 0 to hold exactly an Int64, otherwise it throws
            // InvalidCastException. The value is then narrowed to UInt32 for Docum.Decode, so it
            // must fit that range.
            Int64 tpdoc = (Int64)e.DataRow[0];
            e.DataRow[0] = QUAVADEX.BD.TBL.Docum.Decode((UInt32)tpdoc);
        }

        private void Form_ListDocs_Closing(object sender, CancelEventArgs e)
        {
            // Runs on the form's Closing event; the close is not cancelled.
            OnClosing();
        }
        #endregion

        #region m_advList_KeyDown

        /// <summary>
        /// KeyDown de quando há nada.
        /// </summary>
        private void m_advList_KeyDown(object sender, KeyEventArgs e)
        {
            // Key handling is passed to the inherited m_advL_KeyDown.
            m_advL_KeyDown(sender, e);
        }

        #endregion

        #region cMenu
        private void m_cmnu_exptable_Click(object sender, EventArgs e)
        {
            this.ExportTable();
        }

        private void m_cmnu_imptable_Click(object sender, EventArgs e)
        {
            this.ImportTable();
        }
        
        /// <summary>
        /// The menu items follow the row count each time the menu opens. Export is enabled only
        /// when rows exist and import only when the list is empty, so this menu never imports over
        /// loaded rows.
        /// </summary>
        private void m_CMnu_Popup(object sender, EventArgs e)
        {
            //Se não existe nenhum registo na tabela de documentos
            bool existsRec = m_advL.DataRows.Count > 0;

            //Exportar
            m_cmnu_exptable.Enabled = existsRec;
            //Importar
            m_cmnu_imptable.Enabled = !existsRec;
        }

        /// <summary>
        /// Importar uma nova tabela
        /// </summary>
        private void ImportTable()
        {
            // The reader is declared outside the try so that finally can close it on every exit,
            // including the early returns. writeCount counts only records actually inserted.
            StreamReader objReader = null;
            Int32 writeCount;
            TDRecord tdRec = new TDRecord();
            string[] recordattr;

            //Ficheiro de dados\importação
            string FileConfig = TI_PDA.Util.PDAConst.GetTBLExportedDirectory() + FILECONFIG;

            // Any exception, including parse errors, ends the import and shows its message via
            // MsgBox.Err.
            try
            {
                //Se não existe o ficheiro sair...
                if (!System.IO.File.Exists(FileConfig))
                {
                    TI_PDA.Msg.MsgBox.Info("Não existe documento para importar.");
                    return;
                }

                string scannedLine = "";
                // Encoding.Default matches the encoding ExportTable writes with.
                objReader = new StreamReader(FileConfig, System.Text.Encoding.Default);

                // A dedicated connection is used for the import and disposed by the using block.
                using (QUAVADEX.BD.BD_Base dbImport = new QUAVADEX.BD.BD_Base(QUAVADEX.Util.PDARegistry.DBPathFull))                
                    {
                    dbImport.OpenConnection();
                    writeCount = 0;

                    using (QUAVADEX.BD.TBL.DocTpDoc tbl = new QUAVADEX.BD.TBL.DocTpDoc(dbImport))
                    {
                        TI_PDA.BD.TBL.TBLTpDoc.Record rec;

                        // Each line has the form ExportTable writes, "Name:value" pairs joined by
                        // ';'. For example, "TpDoc:5;Design:Venda;NrVias:2" sets TpDoc 5, Design
                        // "Venda" and NrVias 2, with every other field left at its default.
                        while ((scannedLine = objReader.ReadLine()) != null)
                        {
                            tdRec = new TDRecord();

                            foreach (string attr in scannedLine.Split(';'))
                            {
                                // Only recordattr[1] is kept, so a value containing ':' is cut,
                                // e.g. "Design:A:B" yields "A". Unknown names are ignored, and an
                                // empty segment gives [""], which matches no case. A known name
                                // with no ':' makes recordattr[1] throw IndexOutOfRangeException.
                                recordattr = attr.Split(':');
                                switch (recordattr[0])
                                {
                                    case "TpDoc":
                                        // A non-numeric value makes Convert throw FormatException,
                                        // which the outer catch reports.
                                        tdRec.TpDoc = Convert.ToInt64(recordattr[1]);
                                        break;

                                    case "Design":
                                        tdRec.Design =  recordattr[1];
                                        break;

                                    case "Flags":
                                        tdRec.Flags = Convert.ToInt64(recordattr[1]);
                                        break;

                                    case "LastDateDoc":
                                        tdRec.LastDateDoc = Convert.ToInt64(recordattr[1]);
                                        break;

                                    case "LastNrDoc":
                                        tdRec.LastNrDoc = Convert.ToInt64(recordattr[1]);
                                        break;
                                        
                                    case "LastSignature":
                                        tdRec.LastSignature = recordattr[1];
                                        break;

                                    case "NrVias":
                                        tdRec.NrVias = Convert.ToInt16(recordattr[1]);
                                        break;

                                    case "PosDef":
                                        tdRec.PosDef = recordattr[1];
                                        break;

                                    case "SAFTTpDoc":
                                        tdRec.SAFTTpDoc = Convert.ToInt16(recordattr[1]);
                                        break;

                                     case "TpDocPoc":
                                        tdRec.TpDocPoc = Convert.ToInt64(recordattr[1]);
                                        break;

                                    case "VerSign":
                                        tdRec.VerSign = Convert.ToInt16(recordattr[1]);
                                        break;
                                }

                            }

                            // Struct Equals compares every field, so a line with no recognized
                            // attribute, such as a blank line, equals the default. That ends the
                            // whole import: later lines are not read, and BindData is not called
                            // even if earlier lines were inserted.
                            if(tdRec.Equals(new TDRecord()))
                            {
                                TI_PDA.Msg.MsgBox.Info("Não existe documento para importar.");
                                return;
                            }

                            //Carregar dados do registo
                            object[] key = new object[] { tdRec.TpDoc };

                            // The exact-key lookup uses the same bounds as RemoveDoc.
                            tbl.Load(QUAVADEX.BD.TBL.DocBase.TIndex.TBLTpDoc_PK_TpDoc, key, key);
                            rec = tbl.First();

                            //registo novo
                            if (rec == null)
                            {
                                // A record is created only when TpDoc is absent, so existing types
                                // are skipped, not updated. The record is filled field by field,
                                // and writeCount rises when Insert returns non-null.
                                rec = tbl.Create();

                               //Efectuar os preenchimentos necessários
                                rec.TpDoc = tdRec.TpDoc;
                                rec.Design = tdRec.Design;
                                rec.Flags = tdRec.Flags;
                                rec.LastDateDoc = tdRec.LastDateDoc;
                                rec.LastNrDoc = tdRec.LastNrDoc;
                                rec.LastSignature = tdRec.LastSignature;
                                rec.NrVias = tdRec.NrVias;
                                rec.PosDef = tdRec.PosDef;
                                rec.SAFTTpDoc = tdRec.SAFTTpDoc;
                                rec.TpDocPoc = tdRec.TpDocPoc;
                                rec.VerSign = tdRec.VerSign;

                                //Inserir o registo
                                if (tbl.Insert() != null) writeCount++;
                            }
                        }
                    }

                    // A count of zero happens, for example, when every TpDoc in the file already
                    // exists, and the "nothing to import" message is shown.
                    if (writeCount > 0)
                    {
                        //smartgrid mostra os novos regs
                        this.BindData(0);
                        TI_PDA.Msg.MsgBox.Info("Documentos carregados com sucesso.");
                    }
                    else
                        TI_PDA.Msg.MsgBox.Info("Não existe documento para importar.");
                }
            }
            catch (Exception ex)
            {
                TI_PDA.Msg.MsgBox.Err(ex.Message);
            }
            finally
            {
                // Runs on success, on error and on the early returns inside the try.
                if (objReader != null)
                {
                    objReader.Close();
                    objReader.Dispose();
                    objReader = null;
                }
            }
        }

        /// <summary>
        /// Exportar uma tabela
        /// </summary>
        private void ExportTable()
        {
            // Kept outside the using blocks so that finally can flush and close the file on every
            // path.
            FileStream fileStream = null;

            //Ficheiro de dados\data
            string FileConfig = TI_PDA.Util.PDAConst.GetTBLExportedDirectory() + FILECONFIG;

            try
            {
                //Create readable file for user...
                using (QUAVADEX.BD.BD_Base exportDB = new QUAVADEX.BD.BD_Base(QUAVADEX.Util.PDARegistry.DBPathFull))
                {
                    // Export reads through its own connection, not m_db.
                    exportDB.OpenConnection();

                    
                    using (QUAVADEX.BD.TBL.DocTpDoc tbl = new QUAVADEX.BD.TBL.DocTpDoc(exportDB))
                    {
                        // No key bounds are passed, and First and Next then walk the loaded
                        // records.
                        tbl.Load(QUAVADEX.BD.TBL.DocBase.TIndex.TBLTpDoc_PK_TpDoc);

                        TI_PDA.BD.TBL.TBLTpDoc.Record rec = tbl.First();
                        //there is no rows.. return
                        if (rec == null)
                        {
                            // With no rows, the method returns before touching any existing file.
                            TI_PDA.Msg.MsgBox.Info("Não existe documento para exportar.");
                            return;
                        }
                        
                        //Delete old data files...
                        if (File.Exists(FileConfig)) File.Delete(FileConfig);
                        
                        // Any old file has already been deleted, and FileMode.Create starts an
                        // empty file.
                        fileStream = System.IO.File.Open(FileConfig, FileMode.Create, FileAccess.Write);
                        StringBuilder record = new StringBuilder();

                        //loop through data rows.
                        rec = tbl.First();
                        while (rec != null)
                        {
                            // The builder is reused for each record. Fields go out in a fixed
                            // order with no ';' after the last one, then CRLF, e.g.
                            // "TpDoc:5;Design:Venda;...;VerSign:1".
                            record.Length = 0;
                            record.Append("TpDoc:" + rec.TpDoc + ";");
                            record.Append("Design:" + rec.Design + ";");
                            record.Append("Flags:" + rec.Flags + ";");
                            record.Append("LastDateDoc:" + rec.LastDateDoc + ";");
                            record.Append("LastNrDoc:" + rec.LastNrDoc + ";");
                            record.Append("LastSignature:" + rec.LastSignature + ";");
                            record.Append("NrVias:" + rec.NrVias + ";");
                            record.Append("PosDef:" + rec.PosDef + ";");
                            record.Append("SAFTTpDoc:" + rec.SAFTTpDoc + ";");
                            record.Append("TpDocPoc:" + rec.TpDocPoc + ";");
                            record.Append("VerSign:" + rec.VerSign);
                            record.Append("\r\n");
                            fileStream.Write(System.Text.Encoding.Default.GetBytes(record.ToString()), 0, record.Length);
                            
                            // Next returns null after the last record, which ends the loop.
                            rec = tbl.Next();
                        }
                    }
                }
                // Reached after both using blocks have closed the database, and before finally
                // closes the file.
                TI_PDA.Msg.MsgBox.Info("Documentos exportados com sucesso.");
            }
            catch (Exception ex)
            {
                TI_PDA.Msg.MsgBox.Err(ex.Message);
            }
            finally
            {
                if (fileStream != null)
                {
                    // Buffered bytes are flushed before the stream is closed and disposed.
                    fileStream.Flush();
                    fileStream.Close();
                    fileStream.Dispose();
                    fileStream = null;
                }
            }
        }
        #endregion
    }

}
