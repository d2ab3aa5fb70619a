/*
 * Builds a Resco DetailView form at run time from the CDU table rows that match TableTp and
 * TableNr, with one input item per row, and keeps a parallel list of TBLDocObs.RecordEx entries in
 * LstDocObs. BoundControl clears the view and loads the rows into m_dataSet. It then creates the
 * items, adding one record per row to the caller-supplied list in the same order as the items.
 * GetRecords copies each item's current value into Obs of the record at the same position, and
 * LoadCDUData does the reverse, so both depend on that positional pairing. Combo items take their
 * choices from EnumDiversos tables loaded into m_dataSetEnum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.DetailView;
using QUAVADEX.Util;
using QUAVADEX.BD.TBL;
using Microsoft.WindowsCE.Forms;
using static QUAVADEX.BD.TBL.TBLCDU;

namespace QUAVADEX.Ctrl
{
    public class CDUControl : UserControl
    {
        #region Atributos
        /// <summary>
        /// Supplied by the caller through LstDocObs. It starts null and LoadForm appends to it, so
        /// it must be set to a list before BoundControl runs.
        /// </summary>
        private List<TBLDocObs.RecordEx> m_lstDocObs = null;
        /// <summary>
        /// These are the filter values for the CDU query in Load: TableTp is matched against the
        /// CDU_TipoTabela column and TableNr against NrTabela. Both stay 0 until set.
        /// </summary>
        private short m_tableNr = 0;
        private short m_tableTp = 0;

        private string myConnectionString = null;
        /// <summary>
        /// Holds the CDU rows read by Load; it is created once and emptied before each reload.
        /// </summary>
        private DataSet m_dataSet;
        /// <summary>
        /// Holds one DataTable per combo item, named after EnumDiversos plus the combo's ordinal;
        /// each table is that combo's DataSource.
        /// </summary>
        private DataSet m_dataSetEnum;

        private System.ComponentModel.IContainer components = null;
        private Resco.Controls.DetailView.DetailView m_detailCDU;
        #endregion Atributos

        #region Propriedades
        public List<TBLDocObs.RecordEx> LstDocObs
        {
            get { return m_lstDocObs; }
            set { m_lstDocObs = value; }
        }
        public short TableNr
        {
            get { return m_tableNr; }
            set { m_tableNr = value; }
        }
        public short TableTp
        {
            get { return m_tableTp; }
            set { m_tableTp = value; }
        }
        #endregion Propriedades

        #region Construtor
        public CDUControl()
        {
            InitializeComponent();
            // SQL Server CE connection string built from the database path in the registry; Load
            // and LoadDataCombo each open their own connection with it.
            this.myConnectionString = string.Format("Data source = {0};", PDARegistry.DBPathFull);
            this.TableNr = 0;
            this.TableTp = 0;
        }
        #endregion Construtor

        #region Eventos
        /// <summary>
        /// Carregar e linkar os dados com os controlos
        /// </summary>
        public List<TBLDocObs.RecordEx> BoundControl()
        {
            // Order matters: ClearForm removes old items and rows, Load fills m_dataSet, and
            // LoadForm reads it to build items. The list is not cleared here, so a second call
            // with the same list appends a second set of records after the first.
            ClearForm();
            Load();
            LoadForm();

            return m_lstDocObs;
        }

        private void ClearForm()
        {
            this.m_detailCDU.Items.Clear();

            if (this.m_dataSet != null)
                this.m_dataSet.Clear();
            if (this.m_dataSetEnum != null)
                this.m_dataSetEnum.Clear();
        }

        /// <summary>
        /// Carregar o conjunto de registos da base de dados
        /// </summary>
        private void Load()
        {
            try
            {
                // The DataSet is created on first use and reused afterwards; Clear removes earlier
                // rows so a reload does not add to them.
                if (this.m_dataSet == null)
                    this.m_dataSet = new DataSet(TBL_CDU.TABLE);

                this.m_dataSet.Clear();

                string strSql;
                SqlCeConnection connection = new SqlCeConnection(this.myConnectionString);
                connection.Open();

                SqlCeCommand sqlcomandos;
                SqlCeDataAdapter adaptador = new SqlCeDataAdapter();
                // Both filter values are formatted into the SQL text; with TableTp 3 and TableNr 7
                // the filter ends in =3 AND NrTabela=7.
                strSql = string.Format("SELECT * FROM {0} WHERE {1}={2} AND {3}={4}", TBL_CDU.TABLE, TBL_CDU.CDU_TipoTabela, m_tableTp, "NrTabela", m_tableNr);

                sqlcomandos = new SqlCeCommand(strSql, connection);
                adaptador.SelectCommand = sqlcomandos;
                adaptador.Fill(this.m_dataSet, TBL_CDU.TABLE); // Preenche o Dataset
                connection.Close();
            }
            catch (Exception)
            {
                // Any failure while opening, querying or filling is replaced by a plain Exception
                // naming the table, and the original exception is discarded.
                throw new Exception(string.Format("Ocorreu um erro ao ler a tabela {0}", TBL_CDU.TABLE));
            }
        }

        /// <summary>
        /// Carregar os enumerados
        /// </summary>
        private int LoadDataCombo(string name, short nr)
        {
            // Returns the combo's starting index, which is the Omissao value of the first
            // EnumDiversos row for table nr. It also fills a DataTable called name with that
            // table's rows whose NrCampo is above 0.
            try
            {
                // The first call names the DataSet after its first table, and later calls add
                // further tables to the same DataSet.
                if (this.m_dataSetEnum == null)
                    this.m_dataSetEnum = new DataSet(name);

                string strSql;

                SqlCeConnection connection = new SqlCeConnection(this.myConnectionString);
                connection.Open();

                SqlCeCommand sqlcomandos;
                SqlCeDataAdapter adaptador = new SqlCeDataAdapter();
                strSql = string.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3}", TBL_EnumDiversos.TABLE, TBL_EnumDiversos.Omissao, TBL_EnumDiversos.NrTabela, nr);

                sqlcomandos = new SqlCeCommand(strSql, connection);
                // ExecuteScalar yields null when no row matches, and Convert.ToInt32 turns that
                // into 0.
                int intialIndex = System.Convert.ToInt32(sqlcomandos.ExecuteScalar());

                strSql = string.Format("SELECT * FROM {0} WHERE {1}={2} AND {3}>0", TBL_EnumDiversos.TABLE, TBL_EnumDiversos.NrTabela, nr, TBL_EnumDiversos.NrCampo);

                sqlcomandos = new SqlCeCommand(strSql, connection);
                adaptador.SelectCommand = sqlcomandos;
                adaptador.Fill(this.m_dataSetEnum, name); // Preenche o Dataset

                connection.Close();

                // A negative default is clamped, e.g. -1 becomes 0, so SelectedIndex is never
                // given a negative value.
                return (intialIndex >= 0) ? intialIndex : 0;
            }
            catch
            {
                // As in Load, the cause is replaced by a generic message.
                throw new Exception(string.Format("Ocorreu um erro ao ler a tabela {0}", TBL_CDU.TABLE));
            }
        }

        /// <summary>
        /// Carregar os dados da base de dados e criar os controlos dinamicamente
        /// </summary>
        private void LoadForm()
        {
            // Counts combo items only, so each combo gets its own enum table name; the second
            // combo, for example, uses the EnumDiversos table name with suffix _1.
            int i = 0;

            foreach (DataRow dr in this.m_dataSet.Tables[TBL_CDU.TABLE].Rows)
            {
                // One record is made per CDU row and added before the item, so list position j
                // matches item position j. Linha comes from column 2 and Tabela is the current
                // TableTp.
                TBLDocObs.RecordEx record = new TBLDocObs.RecordEx();
                record.Linha = (short)Convert.ToUInt16(dr[2]);
                record.Tabela = this.m_tableTp;
                this.m_lstDocObs.Add(record);

                this.m_detailCDU.TouchScrolling = true;
                this.m_detailCDU.ScrollbarWidth = 0;

                // Column 5 holds the data type code and column 7 the caption used as the label. A
                // code that matches no case gets a record but no item.
                switch ((CDU_TipoDados)short.Parse(dr[5].ToString()))
                {
                    case CDU_TipoDados.String:
                        ItemTextBox textBox = new ItemTextBox();
                        textBox.Height = 20;
                        textBox.Label = string.Format("{0}:", dr[7].ToString());
                        textBox.MaxLength = 1000;
                        textBox.LabelAlignment = HorizontalAlignment.Center;
                        textBox.LabelFont = new Font("Tahoma", 8, FontStyle.Bold);
                        textBox.Style = RescoItemStyle.Full;
                        textBox.TextAlign = HorizontalAlignment.Left;

                        m_detailCDU.Items.Add(textBox);

                        break;

                    case CDU_TipoDados.Numerico:
                        ItemNumeric numeric = new ItemNumeric();
                        numeric.Height = 20;
                        numeric.Label = string.Format("{0}:", dr[7].ToString());
                        numeric.LabelAlignment = HorizontalAlignment.Center;
                        numeric.LabelFont = new Font("Tahoma", 8, FontStyle.Bold);
                        numeric.Style = RescoItemStyle.Full;
                        numeric.Maximum = Int32.MaxValue;
                        numeric.TextAlign = HorizontalAlignment.Right;

                        m_detailCDU.Items.Add(numeric);
                        break;

                    case CDU_TipoDados.Data:
                        ItemDateTime dateTime = new ItemDateTime();
                        dateTime.Height = 20;
                        // New date items start at the current date, so an untouched field still
                        // yields today's date in GetRecords.
                        dateTime.Value = DateTime.Now;
                        dateTime.Format = "yyyy-MM-dd";
                        dateTime.ShowTimeNone = true;
                        dateTime.DateTimeStyle = RescoDateTimePickerStyle.Date;
                        dateTime.Label = string.Format("{0}:", dr[7].ToString());
                        dateTime.LabelAlignment = HorizontalAlignment.Center;
                        dateTime.LabelFont = new Font("Tahoma", 8, FontStyle.Bold);
                        dateTime.Style = RescoItemStyle.Full;
                        dateTime.TextAlign = HorizontalAlignment.Right;
                        
                        m_detailCDU.Items.Add(dateTime);
                        break;

                    case CDU_TipoDados.Combo:

                        string tableName = string.Format("{0}_{1}", TBL_EnumDiversos.TABLE, i);
                        // Column 6 holds the EnumDiversos table number that supplies the choices.
                        short enumDivNr = System.Convert.ToInt16(dr[6]);

                        // Must run before DataSource is set, since it creates the DataTable the
                        // combo binds to.
                        int intialIndex = this.LoadDataCombo(tableName, enumDivNr);

                        ItemComboBox comboBox = new ItemComboBox();
                        comboBox.Height = 20;
                        comboBox.DataMember = TBL_EnumDiversos.Ctrl_Descricao;
                        comboBox.DisplayMember = TBL_EnumDiversos.Ctrl_Descricao;
                        comboBox.ValueMember = TBL_EnumDiversos.Ctrl_Descricao;
                        comboBox.DataSource = this.m_dataSetEnum.Tables[tableName];
                        comboBox.SelectedIndex = intialIndex;
                        comboBox.Label = string.Format("{0}:", dr[7].ToString());
                        comboBox.LabelAlignment = HorizontalAlignment.Center;
                        comboBox.LabelFont = new Font("Tahoma", 8, FontStyle.Bold);
                        comboBox.Style = RescoItemStyle.Full;
                        comboBox.TextAlign = HorizontalAlignment.Right;
                        
                        m_detailCDU.Items.Add(comboBox);
                        i++;

                        break;
                }

            }
        }

        /// <summary>
        /// Regista na lista as observações geradas do componente CDU
        /// </summary>
        public List<TBLDocObs.RecordEx> GetRecords()
        {
            // With no records there is nothing to pair with the items, so a new empty list is
            // returned instead of the field.
            if (this.m_lstDocObs == null || this.m_lstDocObs.Count == 0)
                return new List<TBLDocObs.RecordEx>(0);

            TBLDocObs.RecordEx record;
            // Item j is written into record j, relying on LoadForm having added both in the same
            // order.
            Item[] itens = this.m_detailCDU.Items.All;

            for (int j = 0; j < itens.Length; j++)
            {
                record = m_lstDocObs[j];

                if (itens[j].GetType() == typeof(ItemDateTime))
                {
                    DateTime dt = Convert.ToDateTime(itens[j].Value.ToString());
                    // Only the date part is kept, as year-month-day text, which LoadCDUData parses
                    // back with Convert.ToDateTime.
                    record.Obs = dt.Date.ToString("yyyy-MM-dd");
                }
                else if (itens[j].GetType() == typeof(ItemComboBox))
                {
                    ItemComboBox combo = (ItemComboBox)itens[j];
                    // Combos store the selected position, not the description, e.g. the third
                    // entry is stored as 2; LoadCDUData restores it with int.Parse.
                    record.Obs = combo.SelectedIndex.ToString();
                }
                else if (itens[j].GetType() == typeof(ItemNumeric))
                {
                    record.Obs = itens[j].Value.ToString();
                }
                else if (itens[j].GetType() == typeof(ItemTextBox))
                {
                    record.Obs = itens[j].Text;
                }

                m_lstDocObs[j] = record;
            }

            return m_lstDocObs;
        }

        /// <summary>
        /// Inicializa os dados quando é necessário do ecran
        /// </summary>
        public void LoadCDUData()
        {
            // Does nothing without records. Otherwise each non-empty Obs is converted back to its
            // item's type, the reverse of GetRecords, and an empty Obs leaves the item's default
            // value.
            if (this.m_lstDocObs == null || this.m_lstDocObs.Count == 0)
                return;

            Item[] itens = this.m_detailCDU.Items.All;
            for (int i = 0; i < itens.Length; i++)
            {
                if (itens[i] is ItemTextBox)
                {
                    if (!string.IsNullOrEmpty(m_lstDocObs[i].Obs))
                        itens[i].Value = System.Convert.ToString(m_lstDocObs[i].Obs);
                }
                else if (itens[i] is ItemNumeric)
                {
                    // Obs must hold integer text here, or Convert.ToInt32 throws.
                    if (!string.IsNullOrEmpty(m_lstDocObs[i].Obs))
                        itens[i].Value = System.Convert.ToInt32(m_lstDocObs[i].Obs);
                }
                else if (itens[i] is ItemDateTime)
                {
                    if (!string.IsNullOrEmpty(m_lstDocObs[i].Obs))
                        itens[i].Value = System.Convert.ToDateTime(m_lstDocObs[i].Obs);
                }
                else if (itens[i] is ItemComboBox)
                {
                    if (!string.IsNullOrEmpty(m_lstDocObs[i].Obs))
                    {
                        ItemComboBox itemCb = (ItemComboBox)itens[i];
                        itemCb.SelectedIndex = int.Parse(m_lstDocObs[i].Obs);
                        itens[i] = itemCb;
                    }
                }
            }
        }
        #endregion Eventos

        #region Designer
        /// <summary>
        /// Releases designer components only when disposing explicitly, then lets the base class
        /// finish.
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
        /// Creates the detail view docked to fill a 240 by 320 control that scales with DPI.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_detailCDU = new Resco.Controls.DetailView.DetailView();
            this.SuspendLayout();
            // 
            // m_detailCDU
            // 
            this.m_detailCDU.BackColor = System.Drawing.Color.LightGray;
            this.m_detailCDU.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_detailCDU.Location = new System.Drawing.Point(0, 0);
            this.m_detailCDU.Name = "m_detailCDU";
            this.m_detailCDU.Size = new System.Drawing.Size(240, 320);
            this.m_detailCDU.TabIndex = 0;
            // 
            // CDUControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.m_detailCDU);
            this.Name = "CDUControl";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);
        }
        #endregion Designer

    }
}
