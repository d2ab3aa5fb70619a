/*
 * Shows the document types stored in the table TBL_TpDocPoc in a scrolling list and lets the user
 * create, edit and delete them, and import or export them as a text file. The constructor builds
 * the controls, gives the list its data command, and then loads it through BindData. Create and
 * edit open Form_TpDocPoc_Edit as a modal dialog and reload the list once it closes. Delete,
 * import and export each open their own database connection. The list also keeps its own
 * connector, which is closed when the form closes. Document codes are stored as numbers and shown
 * as coded strings: ValidateData encodes each row and the button handler decodes the selected one.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TI_PDA.BD;
using TI_PDA.BD.TBL;
using QUAVADEX.Forms;
using TI_PDA.Msg;
using TI_PDA.Util;

using Resco.Controls.AdvancedList;

using System.IO;

namespace DraneTia.Forms
{
    #region Class Form_TpDocPoc_List

    /// <summary>
    /// Classe Form_TpDocPoc_List
    /// </summary>
    public class Form_TpDocPoc_List : Form_Base
    {
        /// <summary>
        /// Starts with a backslash because it is appended straight to the exported-tables directory
        /// path. Import and export both use it, so they always read and write the same file.
        /// </summary>
        private const string FILECONFIG = "\\TpDocPoc.txt";
        /// <summary>
        /// Values match the order of the list's Templates collection, which InitializeComponent
        /// fills: 0 is RowTemplate and 1 is SelectedRowTemplate.
        /// </summary>
        enum TemplateIndex { None = -1, Normal, Selected };
        private System.ComponentModel.IContainer components;
        private ImageList m_ImgLst;

        private Resco.Controls.AdvancedList.AdvancedList m_advList;
        private RowTemplate RowTemplate;

        private TextCell textCell1;
        private TextCell textCell2;

        private RowTemplate SelectedRowTemplate;

        private Cell cell1;
        private ButtonCell buttonCell1;
        private ButtonCell buttonCell2;
        private TextCell textCell3;
        private TextCell textCell4;
        /// <summary>
        /// Context menu attached to the list, holding Importar and Exportar. Its Popup handler
        /// switches each item on or off.
        /// </summary>
        private ContextMenu m_CMnu;
        private MenuItem m_cmnu_imptable;
        private MenuItem m_cmnu_exptable;



        /// <summary>
        /// Construtor de base
        /// </summary>
        public Form_TpDocPoc_List()
            : base("Documentos C.Corrente")
        {
            // InitComponent must run before BindData because it sets the list's data command, and
            // Reload in BindData depends on that command.
            Cursor.Current = Cursors.WaitCursor;
            InitializeComponent();
            
            InitComponent();
            BindData(0);
            
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Iniciar Componente
        /// </summary>
        private void InitComponent()
        {
            SuspendLayout();

            SetChildIndex(new Control[] {
                m_tBarWinMenuTop, m_tBarWinMenuBottom,
                m_PnKB, m_advList
             });

            // Points the m_advL field at this form's list, so the rest of the code (Reload,
            // CloseConnector, m_advL_KeyDown) acts on this list.
            m_advL = m_advList;
            m_advL.ScrollbarWidth = 3;
            m_advL.ShowScrollbar = true;
            m_advL.DelayLoad = true;
            // These values replace the designer's TemplateIndex of 3, because InitComponent runs
            // after InitializeComponent.
            m_advList.TemplateIndex = (int)TemplateIndex.Normal;
            m_advList.SelectedTemplateIndex = (int)TemplateIndex.Selected;

            //Desabilita o teclado do fundo
            m_iKB.Enabled = false;
            m_iKB.ImageDefault = null;
            m_iKB.ImagePressed = null;

            // The button labelled here is the iLeft item, which m_tBarWinMenuBottom_ItemEntered
            // handles by calling NewDoc.
            SetLeftBottomItem("m_New", "Criar Doc.");

            // After layout resumes, the list gets a SELECT * over TBL_TpDocPoc ordered by
            // TpDocPoc, on its own connection built from the registry database path. Rows load
            // only when Reload is called.
            ResumeLayout(false);

            // Carrega a informação para a Lista
            m_advL.DbConnector.Command = new System.Data.SqlServerCe.SqlCeCommand(
                    string.Format("SELECT * FROM {0} ORDER BY {1};",
                            "TBL_TpDocPoc", "TpDocPoc"),
                    new System.Data.SqlServerCe.SqlCeConnection(new ConnStr(PDARegistry.DBPathFull).ConnString));

        }
        /// <summary>
        /// Atualiza Dados
        /// </summary>
        private void BindData(int activerowindex)
        {
            // Re-runs the list query so edits, deletions and imports appear, then selects the
            // given row. Every caller passes 0 or a non-negative index.
            m_advL.Reload();
            m_advL.ActiveRowIndex = activerowindex;
        }

        #region Métodos para os Documentos

        #region Editar

        /// <summary>
        /// Opens the edit dialog for the given document code. After the dialog closes, it reloads
        /// the list and reselects the row that was being edited. It always returns 0.
        /// </summary>
        private int EditDoc(long tpdocpoc, int selIdx)
        {
            Action action = null;
            using (Form_TpDocPoc_Edit dlg = new Form_TpDocPoc_Edit())
            {
                if (action == null)
                    action = delegate
                    {
                        // The record is loaded inside CursorState, before the dialog is shown.
                        dlg.LoadData(tpdocpoc);
                    };
                CursorState(action);

                // Blocks until the dialog closes. The list is refreshed afterwards whatever the
                // dialog did, and the using block disposes the dialog only after the refresh.
                dlg.ShowDialog();


                //reSets the data to the SmartList
                BindData(selIdx < 0 ? 0 : selIdx);

                return 0;
            }
        }

        #endregion

        #region / Novo

        /// <summary>
        /// Insere um novo
        /// </summary>
        /// <returns></returns>
        private int NewDoc()
        {
            Action action = null;
            // Same flow as EditDoc, but LoadData has no argument and the list always returns to
            // row 0. It always returns 0.
            using (Form_TpDocPoc_Edit dlg = new Form_TpDocPoc_Edit())
            {
                if (action == null)
                    action = delegate
                    {
                        dlg.LoadData();
                    };
                CursorState(action);

                dlg.ShowDialog();

                //reSets the data to the SmartList
                BindData(0);

                return 0;
            }
        }

        #endregion

        #endregion

        #region TBar Bottom

        /// <summary>
        /// TBar Bottom Click
        /// </summary>
        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            // No toolbar item is selected, so there is nothing to handle.
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
            {
                return;
            }

            //Valor do toolbar de baixo
            TBarBottom _bottom = (TBarBottom)m_tBarWinMenuBottom.SelectedIndex;

            // The left item creates a document and is not passed to the base. Every other item
            // falls through to the base handler.
            if (_bottom == TBarBottom.iLeft)
            {
                NewDoc();
                return;
            }
            base.m_tBarWinMenuBottom_ItemEntered(sender, e);
        }

        #endregion

        #region Eventos da Lista

        /// <summary>
        /// Click no botão da lista
        /// </summary>
        private void m_advList_ButtonClick(object sender, CellEventArgs e)
        {
            // Without an active row, SelectedRow has no document to act on.
            if (m_advL.ActiveRowIndex < 0)
                return;
            // The TpDocPoc cell holds the coded string written by m_advList_ValidateData. Decode
            // turns it back into the numeric key used by the table.
            long _tpdocpoc = DocTpDocPoc.Decode(m_advL.SelectedRow["TpDocPoc"].ToString());

            // These cases must match the Name values of buttonCell1 and buttonCell2 in
            // InitializeComponent. A button with any other name does nothing.
            switch (e.Cell.Name)
            {
                case "m_btn_Edit":

                    EditDoc(_tpdocpoc, m_advL.ActiveRowIndex);
                    break;
                case "m_btn_Delete":

                    // The delete runs only if the user confirms. Declining leaves the list as it
                    // is.
                    if (MsgBox.YesAnswer_Critical("Tem a certeza que pretende eliminar o documento?"))
                    {
                        using (BD_Base dbBase = new BD_Base(PDARegistry.DBPathFull))
                        {
                            // The delete uses a separate connection from the list's connector. The
                            // using block closes it whether the delete succeeds or fails.
                            dbBase.OpenConnection();
                            using (DocTpDocPoc _tBLTpDocPoc = new DocTpDocPoc(dbBase))
                            {
                                object[] _DataValues = new object[] { _tpdocpoc };
                                _tBLTpDocPoc.Load(DocTpDocPoc.TIndex.TBLTpDocPoc_PK_TpDocPoc, _DataValues, _DataValues);
                                TBLTpDocPoc.Record _tBL = _tBLTpDocPoc.First();
                                // No record has that key, so the table object's error text is
                                // shown and nothing is deleted.
                                if (_tBL == null)
                                {
                                    MsgBox.Err(_tBLTpDocPoc.ErrMsg);
                                    return;
                                }

                                // Linked entries need a second confirmation. Declining returns
                                // before DeleteCascade is called.
                                if (_tBLTpDocPoc.TemLancamentosAssociados())
                                    if (!MsgBox.YesAnswer_Critical("Existem documentos associados a esta série registo.Continuar?"))
                                        return;

                                // The list is reloaded at row 0 only on success. If DeleteCascade
                                // returns false, no message is shown.
                                if (_tBLTpDocPoc.DeleteCascade())
                                {
                                    BindData(0);
                                    MsgBox.Info("O documento foi removido com sucesso.");
                                }
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Ao fechar o formulario fecha a conexao
        /// </summary>
        private void OnClosing()
        {
            // Closes the list's own database connector, which InitComponent opened for the list
            // query.
            m_advL.CloseConnector();
        }

        /// <summary>
        /// Necessario colocar o ID como string
        /// </summary>
        private void m_advList_ValidateData(object sender, ValidateDataArgs e)
        {
            // Runs for each row the list loads. The first column's numeric value is replaced by
            // its coded string, so 5 is shown as DocTpDocPoc.Code(5). The value is cast to uint
            // before encoding.
            long _value = (long)e.DataRow[0];
            e.DataRow[0] = DocTpDocPoc.Code((uint)_value);
        }

        #endregion

        #region Eventos do Formulario

        /// <summary>
        /// Ao fechar o formulario fecha a conexao e eventos associados
        /// </summary>
        private void Form_ListDocs_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Wired to the form's Closing event in InitializeComponent.
            OnClosing(); //a classe base faz a closing
        }

        #endregion

        #region KeiPad

        private void m_advList_KeyDown(object sender, KeyEventArgs e)
        {
            // Forwards list key presses to the m_advL_KeyDown handler, so keypad handling works on
            // this list.
            m_advL_KeyDown(sender, e);
        }


        #endregion
        
        /// <summary>
        /// Referencia ao evento do menu do programa
        /// </summary>
        private void m_cmnu_imptable_Click(object sender, EventArgs e)
        {
            ImportTable();
        }

        /// <summary>
        /// Referencia ao evento do menu do programa
        /// </summary>
        private void m_cmnu_exptable_Click(object sender, EventArgs e)
        {
            ExportTable();
        }

        /// <summary>
        /// Só habilita export caso existe algum documento na tabela TBLTpDocPoc
        /// </summary>
        private void m_CMnu_Popup(object sender, EventArgs e)
        {
            // Export is allowed only when the list has rows, and import only when it is empty. So
            // an import always goes into an empty table.
            bool docexist = (m_advL.DataRows.Count > 0); // existe documentos ligados
            m_cmnu_exptable.Enabled = docexist;
            m_cmnu_imptable.Enabled = !docexist;
        }
        /// <summary>
        /// Importa a tabela a partir do ficheiro exportado
        /// </summary>
        private void ImportTable()
        {
            StreamReader m_reader = null;
            string[] fields;
            TDRecord _tRec = new TDRecord();
            // nome do ficheiro a importar a tabela do PDA
            string _file = PDAConst.GetTBLExportedDirectory() + FILECONFIG;
            // Any exception, such as a bad number in Convert, is shown to the user. The finally
            // block still closes the reader.
            try
            {
                // Não existe ficheiro para importar
                if (!File.Exists(_file))
                {
                    MsgBox.Info("Não existe documento para importar.");
                    return;
                }

                // linha lida do ficheiro
                string sInpFile = "";

                // abre o ficheiro para ler
                m_reader = new StreamReader(_file);

                using (BD_Base dbBase = new BD_Base(PDARegistry.DBPathFull))
                {

                    //opens a connection to the Pocket Database
                    dbBase.OpenConnection();

                    // faz a importação com sucesso
                    int _nok = 0;

                    // Ler o ficheiro e importar os documentos
                    using (DocTpDocPoc _doc = new DocTpDocPoc(dbBase))
                    {

                        // Each line holds key:value pairs split by ';', in the format ExportTable
                        // writes, for example
                        // Design:Venda;Flags:0;FormDef:F1;NrVias:2;TpDocPoc:5;UltNr:10.
                        while ((sInpFile = m_reader.ReadLine()) != null)
                        {
                            // A fresh record for each line, so a field missing from the line keeps
                            // its default (0 or null).
                            _tRec = new TDRecord();

                            string[] fields_all = sInpFile.Split(';');

                            // inicialização dos valores por default
                            foreach (string value in fields_all)
                            {
                                fields = value.Split(':');

                                // Keys are matched exactly and by case. Unknown keys are ignored,
                                // and only the text after the first ':' is used as the value.
                                switch (fields[0])
                                {
                                    case "Design":
                                        _tRec.Design = fields[1];
                                        break;
                                    case "Flags":
                                        _tRec.Flags = Convert.ToInt16(fields[1]);
                                        break;
                                    case "FormDef":
                                        _tRec.FormDef = fields[1];
                                        break;
                                    case "NrVias":
                                        _tRec.NrVias = Convert.ToInt16(fields[1]);
                                        break;
                                    case "TpDocPoc":
                                        _tRec.TpDocPoc = Convert.ToInt64(fields[1]);
                                        break;
                                    case "UltNr":
                                        _tRec.UltNr = Convert.ToInt64(fields[1]);
                                        break;
                                }
                            }
                            // A record equal to the default means the line had no known key, as
                            // with an empty line. The import stops there without refreshing the
                            // list, though rows already inserted stay in the table.
                            if (_tRec.Equals(new TDRecord()))
                            {
                                MsgBox.Info("Não existe documento para importar.");
                                return;
                            }

                            #region insere na tabela TBLTpDocPoc

                            //Carrega a informação para um registo
                            object[] _DataValues = new object[] { _tRec.TpDocPoc };
                            // Looks up the code by primary key to see whether it already exists.
                            _doc.Load(DocTpDocPoc.TIndex.TBLTpDocPoc_PK_TpDocPoc, _DataValues, _DataValues);
                            TBLTpDocPoc.Record _tBL = _doc.First();

                            // Ainda não está importado então importa
                            if (_tBL == null)
                            {
                                // A new row is created only for codes not yet in the table. UltNr
                                // is stored in UltimoNr and FormDef in Formulario.
                                _tBL = _doc.Create();
                                _tBL.TpDocPoc = _tRec.TpDocPoc;
                                _tBL.Design = _tRec.Design;
                                _tBL.Flags = _tRec.Flags;
                                _tBL.NrVias = _tRec.NrVias;
                                _tBL.UltimoNr = _tRec.UltNr;
                                _tBL.Formulario = _tRec.FormDef;
                                // insere na tabela
                                if (_doc.Insert() != null)
                                    _nok++; //importado com sucesso

                                // Lines whose code already exists skip the insert and also reach
                                // the next line, so duplicates are silently ignored.
                                continue; //continua
                            }
                            #endregion

                        }
                    }

                    // _nok counts successful inserts only. If every line was a duplicate or failed
                    // to insert, the "nothing to import" message is shown.
                    if (_nok != 0)
                    {
                        BindData(0);
                        MsgBox.Info("Documentos carregados com sucesso.");
                    }
                    else
                        MsgBox.Info("Não existe documento para importar.");

                }
            }

            // em caso de excpetion
            catch (Exception ex)
            {
                //Send the error information to the user
                MsgBox.Err(ex.Message);
            }
            finally
            {
                // Closes the reader on every path, including the early returns inside the try
                // block.
                if (m_reader != null)
                {
                    m_reader.Close();
                    m_reader.Dispose();
                    m_reader = null;
                }
            }
        }

        /// <summary>
        /// Exporta a tabela para ficheiro
        /// </summary>
        private void ExportTable()
        {

            // Writes one line per table record to the same file that ImportTable reads, replacing
            // any earlier export.
            FileStream _file = null;
            string filename = PDAConst.GetTBLExportedDirectory() + FILECONFIG;
            try
            {

                using (BD_Base dbBase = new BD_Base(PDARegistry.DBPathFull))
                {

                    //opens a connection to the Pocket Database
                    dbBase.OpenConnection();

                    using (DocTpDocPoc _doc = new DocTpDocPoc(dbBase))
                    {
                        // Loads every record through the primary-key index, so lines come out in
                        // key order.
                        _doc.Load(DocTpDocPoc.TIndex.TBLTpDocPoc_PK_TpDocPoc);

                        TBLTpDocPoc.Record _tBL = _doc.First();
                        // An empty table returns before the old file is deleted, so an earlier
                        // export stays in place.
                        if (_tBL == null)
                        {
                            MsgBox.Info("Não existe documento para exportar.");
                            return;
                        }

                        //caso já exista elimina-o
                        if (File.Exists(filename))
                            File.Delete(filename); //elimina-o

                        //Exportar para ficheiro
                        _file = File.Open(filename, FileMode.Create, FileAccess.Write);

                        // frase a ser importada que depois vai ser eleborada e importada para a tabela
                        StringBuilder _frase = new StringBuilder();
                        // Moves back to the first record after the emptiness check.
                        _tBL = _doc.First();
                        while (_tBL != null)
                        {
                            // Clears the builder so each record's line starts empty.
                            _frase.Length = 0;
                            _frase.Append("Design:" + _tBL.Design + ";");
                            _frase.Append("Flags:" + _tBL.Flags + ";");
                            _frase.Append("FormDef:" + _tBL.Formulario + ";");
                            _frase.Append("NrVias:" + _tBL.NrVias + ";");
                            _frase.Append("TpDocPoc:" + _tBL.TpDocPoc + ";");
                            _frase.Append("UltNr:" + _tBL.UltimoNr);
                            _frase.Append("\r\n");

                            // The line is encoded with Encoding.Default. Its key names must match
                            // the cases ImportTable recognises.
                            _file.Write(System.Text.Encoding.Default.GetBytes(_frase.ToString()), 0, _frase.Length);
                            //activa o proximo campo do carretel
                            _tBL = _doc.Next();
                        }
                    }
                }
                MsgBox.Info("Documentos exportados com sucesso");
            }
            catch (Exception ex)
            {
                //Send the error information to the user
                MsgBox.Err(ex.Message);
            }
            finally
            {
                // Flushes and closes the file on every path. On the early return _file is still
                // null and is skipped.
                if (_file != null)
                {
                    _file.Flush();
                    _file.Close();
                    _file.Dispose();
                    _file = null;
                }
            }
        }

        #region Struct
        /// <summary>
        /// Holds the fields parsed from one import line. The all-default value (zeros and null
        /// strings) is the test for a line that held no known keys.
        /// </summary>
        struct TDRecord
        {
            public long TpDocPoc;
            public string Design;
            public Int16 Flags;
            public long UltNr;
            public string FormDef;
            public Int16 NrVias;
        }
        #endregion

        #region Código gerado pelo Assistente de Windows Forms

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only when called from Dispose, and not from
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. Its TemplateIndex, ShowScrollbar and ScrollbarWidth values are
        /// overridden afterwards by InitComponent. The button cell names and the Closing,
        /// ButtonClick, ValidateData and KeyDown wiring are what the handlers above depend on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_TpDocPoc_List));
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
            this.m_advList.BackColor = System.Drawing.Color.LightGray;
            this.m_advList.DataRows.Clear();
            this.m_advList.DelayLoad = true;
            this.m_advList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_advList.FooterRow = new Resco.Controls.AdvancedList.HeaderRow(2, new string[1] {
            resources.GetString("m_advList.FooterRow")});
            this.m_advList.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.SystemColors.ControlLight, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.DarkGray, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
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
            this.RowTemplate.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
            this.RowTemplate.Height = 26;
            this.RowTemplate.Name = "RowTemplate";
            // 
            // textCell1
            // 
            this.textCell1.CellSource.ColumnName = "TpDocPoc";
            this.textCell1.DesignName = "textCell1";
            this.textCell1.ForeColor = System.Drawing.Color.Black;
            this.textCell1.Location = new System.Drawing.Point(5, 5);
            this.textCell1.Name = "m_TpDocPoc";
            this.textCell1.Size = new System.Drawing.Size(48, 16);
            this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // textCell2
            // 
            this.textCell2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell2.CellSource.ColumnName = "Design";
            this.textCell2.DesignName = "textCell2";
            this.textCell2.ForeColor = System.Drawing.Color.Black;
            this.textCell2.Location = new System.Drawing.Point(52, 5);
            this.textCell2.Name = "m_Design";
            this.textCell2.Size = new System.Drawing.Size(180, 16);
            this.textCell2.TextFont = new System.Drawing.Font("Tahoma", 8.25F);
            // 
            // SelectedRowTemplate
            // 
            this.SelectedRowTemplate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.SelectedRowTemplate.CellTemplates.Add(this.cell1);
            this.SelectedRowTemplate.CellTemplates.Add(this.buttonCell1);
            this.SelectedRowTemplate.CellTemplates.Add(this.buttonCell2);
            this.SelectedRowTemplate.CellTemplates.Add(this.textCell3);
            this.SelectedRowTemplate.CellTemplates.Add(this.textCell4);
            this.SelectedRowTemplate.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Moccasin, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
            this.SelectedRowTemplate.Height = 75;
            this.SelectedRowTemplate.Name = "SelectedRowTemplate";
            // 
            // cell1
            // 
            this.cell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.buttonCell2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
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
            this.textCell3.CellSource.ColumnName = "TpDocPoc";
            this.textCell3.DesignName = "textCell3";
            this.textCell3.ForeColor = System.Drawing.Color.Black;
            this.textCell3.Location = new System.Drawing.Point(5, 5);
            this.textCell3.Name = "m_TpDocPoc";
            this.textCell3.Size = new System.Drawing.Size(48, 16);
            this.textCell3.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // textCell4
            // 
            this.textCell4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell4.CellSource.ColumnName = "Design";
            this.textCell4.DesignName = "textCell4";
            this.textCell4.ForeColor = System.Drawing.Color.Black;
            this.textCell4.Location = new System.Drawing.Point(52, 5);
            this.textCell4.Name = "m_Design";
            this.textCell4.Size = new System.Drawing.Size(180, 16);
            this.textCell4.TextFont = new System.Drawing.Font("Tahoma", 8.25F);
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
            // Form_TpDocPoc_List
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_advList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_TpDocPoc_List";
            this.Text = "Doc. de Armazém";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_ListDocs_Closing);
            this.ResumeLayout(false);

        }

        #endregion

    }
    #endregion

}
