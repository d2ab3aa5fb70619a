/*
 * Shows a picker of stored remote queries, builds one text box per query argument, and on the
 * right bottom-bar button sends the filled-in query to the configured server and loads the XML
 * reply into the grid. The combo's Changed handler rebuilds the argument boxes, and the execute
 * handler later reads them back by position, so both depend on the detail view holding the combo
 * and separator at indexes 0 and 1. InitServer builds the HTTP client from the connection and
 * company config and shows a warning, returning null, when any setting is missing or invalid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Resco.Controls.SmartGrid;
using System.IO;
using System.Xml;
using TI_PDA.Msg;
using TI_PDA.Util;
using System.Collections;
using System.Text;
using TI_PDA.BD.TBL;
using QUAVADEX.Forms;
using TI_PDA.Conn;
using TI_PDA.BD;

namespace DraneTia.Forms {
    public partial class Form_RemoteQry : Form_Base {
        public Form_RemoteQry() : base("Consultas Online") {

            // The designer controls must exist before InitComponent binds the combo and
            // LoadRemoteQry assigns its data source.
            InitializeComponent();
            InitComponent();
            LoadRemoteQry();
        }

        void InitComponent() {

            SetChildIndex(new Control[] { m_tBarWinMenuTop, m_dvRQry, m_sgridRqryResult, m_tBarWinMenuBottom, m_PnKB });
            HideTBarWinMenuBottomLeftIconDeactivated();
            SetRightBottomItem("m_exec", "Executar");
            // The member names are set before LoadRemoteQry assigns DataSource, so the list is
            // bound with these fields.
            m_dvRQry_iCboxQryLabelID.DataMember = "QryID";
            m_dvRQry_iCboxQryLabelID.ValueMember = "QryID";
            m_dvRQry_iCboxQryLabelID.DisplayMember = "Name";
            m_dvRQry_iCboxQryLabelID.Changed += new Resco.Controls.DetailView.ItemEventHandler(m_dvRQry_iCboxQryLabelID_Changed);
        }

        void LoadRemoteQry() {
            // The collection is built while the connection is open; the using block disposes the
            // database once the combo is bound.
            using (BD_Base bd = new BD_Base(PDARegistry.DBPathFull)) {
                bd.OpenConnection();
                RemoteQryDataCollection col = new RemoteQryDataCollection(bd);
                m_dvRQry_iCboxQryLabelID.DataSource = col;
            }
        }
        /// <summary>
        /// Rebuilds the argument text boxes for the newly selected query; only items from index 2
        /// up are removed, keeping the combo and separator.
        /// </summary>
        void m_dvRQry_iCboxQryLabelID_Changed(object sender, Resco.Controls.DetailView.ItemEventArgs e) {
            SuspendLayout();
            //1.Reset
            for (int i = m_dvRQry.Items.Count - 1; i > 1; i--)
                m_dvRQry.Items.RemoveAt(i);
            ResumeLayout(false);

            RemoteQryDataRecord row = (RemoteQryDataRecord)m_dvRQry_iCboxQryLabelID.SelectedItem;
            // A missing selection or a QryID of zero or less leaves the view with no argument
            // boxes.
            if (row == null || row.QryID <= 0) {
                return;
            }
            List<Resco.Controls.DetailView.ItemTextBox> itemTextBoxList = new List<Resco.Controls.DetailView.ItemTextBox>();
            // Labels are read by argument index, so label i is shown beside the box that fills
            // placeholder {i}.
            string[] labels = row.GetLabels();
            //2.Load data
            for (short i = 0; i < row.NrArgs; i++) {
                Resco.Controls.DetailView.ItemTextBox itemTextBox = new Resco.Controls.DetailView.ItemTextBox();
                {
                    itemTextBox.Height = 20;
                    itemTextBox.Label = labels[i] + ":";
                    itemTextBox.LabelWidth = 70;
                    // Boxes are named m_item0, m_item1 and so on, in the same order the execute
                    // handler reads them.
                    itemTextBox.Name = "m_item"+i;
                }
                itemTextBoxList.Add(itemTextBox);
            }

            if (itemTextBoxList.Count > 0) {
                SuspendLayout();
                for (int i = 0; i < itemTextBoxList.Count; i++) {
                    m_dvRQry.Items.Add(itemTextBoxList[i]);
                }
                ResumeLayout(false);
            }
        }


        /// <summary>
        /// Only the right bottom item (Executar) is handled here; every other item falls through to
        /// the base handler at the end.
        /// </summary>
        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e) {
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
                return;
            TBarBottom tBarBottom = (TBarBottom)m_tBarWinMenuBottom.SelectedIndex;
            if(tBarBottom==TBarBottom.iRight) {
                RemoteQryDataRecord row = (RemoteQryDataRecord)m_dvRQry_iCboxQryLabelID.SelectedItem;
                if (row == null) {
                    MsgBox.Info("Não há querie selecionada.");
                    return;
                }
                try {

                    HttpBase http = InitServer();
                    if (http == null)
                        return;

                    string nodeRecordStart = row.GetNodeRecordStartName();
                    ArrayList colNamesList = row.GetColumnsNames();
                    StringBuilder qry = new StringBuilder(row.Qry);
                    // Each {i} in the query text is replaced with the text of item i + 2, with
                    // single quotes doubled; for example, argument 0 = O'Neil turns "name='{0}'"
                    // into "name='O''Neil'".
                    if (row.NrArgs > 0) {//qry sobrepor argumentos
                        string[] args = new string[row.NrArgs];
                        for (short i = 0; i < row.NrArgs; i++) {
                            args[i] = m_dvRQry.Items[i + 2].Text;
                            qry.Replace("{" + i + "}", (args[i] ?? string.Empty).Replace("'", "''"));
                        }
                    }
                    // Grid width is split evenly between the result columns; a 240-pixel grid with
                    // 3 columns gives 80 pixels each.
                    int cellWidth = m_sgridRqryResult.Width / colNamesList.Count;

                    m_sgridRqryResult.SuspendLayout();
                    SuspendLayout();
                    // Old rows and columns are cleared before the request is sent, so a failed
                    // request still leaves an empty grid with the new headers.
                    m_sgridRqryResult.Rows.Clear();
                    //remove all sgrid columns
                    if (m_sgridRqryResult.Columns.Count > 0)
                        m_sgridRqryResult.Columns.Clear();

                    //load columns
                    for (int i = 0; i < colNamesList.Count; i++) {
                        Column col = new Column(cellWidth, colNamesList[i].ToString(), string.Empty);
                        {
                            col.Alignment = Alignment.TopLeft;
                            col.CellEdit = CellEditType.None;
                            col.EditMode = EditMode.Auto;
                            col.DataMember = colNamesList[i].ToString();
                            col.Name = "m_" + colNamesList[i].ToString(); 
                        }
                        m_sgridRqryResult.Columns.Add(col);
                    }
                    m_sgridRqryResult.ResumeLayout(false);
                    ResumeLayout(false);
                    Cursor.Current = Cursors.WaitCursor;
                    if (http.Connect()) {

                        // An empty or null reply is reported as an error; the finally block still
                        // resets the cursor on this early return.
                        string strIn = http.InOut("Queries/Query", qry.ToString(), false);
                        if (string.IsNullOrEmpty(strIn)) {
                            Cursor.Current = Cursors.Default;
                            MsgBox.Err("Não foi possível obter a resposta.");
                            return;
                        }

                        StringReader strReader = new StringReader(strIn);
                        XmlReaderSettings settings = new XmlReaderSettings() { CloseInput = true };
                        using (XmlReader xmlRdr = XmlReader.Create(strReader, settings)) {
                            while (xmlRdr.Read()) {
                                // Any element whose name starts with the record node name starts a
                                // new grid row, mapped by the column names.
                                if (xmlRdr.NodeType == XmlNodeType.Element && xmlRdr.Name.StartsWith(nodeRecordStart)) {
                                    Row gridRow = new Row(new Mapping(colNamesList.ToArray(typeof(string)) as string[]));
                                    {
                                        gridRow.Height = 20;
                                    }
                                    //Now read all child elements
                                    XmlReader rdrRecord = xmlRdr.ReadSubtree();//read all node recordXXX;
                                    // The first Read positions on the record element itself, so
                                    // the loop that follows visits only its descendants.
                                    rdrRecord.Read();//start subnodes
                                    while (rdrRecord.Read()) {
                                        if (rdrRecord.NodeType == XmlNodeType.Element) {
                                            for (int i = 0; i < colNamesList.Count; i++) {
                                                // A child element fills a cell only when its name
                                                // exactly matches a column name; unmatched elements
                                                // are skipped and missing ones leave the cell empty.
                                                if (colNamesList[i].ToString().Equals(rdrRecord.Name))
                                                    gridRow[colNamesList[i].ToString()] = rdrRecord.ReadString();
                                            }
                                        }
                                    }
                                    m_sgridRqryResult.Rows.Add(gridRow);
                                }
                            }
                            xmlRdr.Close();
                        }
                    }
                    else {
                        Cursor.Current = Cursors.Default;
                        MsgBox.Err(http.ErrMsg);
                    }

                }
                catch (Exception ex) {
                    Cursor.Current = Cursors.Default;
                    MsgBox.Err(ex.Message);
                }
                finally {
                    Cursor.Current = Cursors.Default;
                }
                // Returning here keeps the base handler from also acting on the execute item.
                return;
            }

            base.m_tBarWinMenuBottom_ItemEntered(sender, e);
        }

        /// <summary>
        /// Returns null after a warning when the server IP is empty, the port is zero, or the
        /// company licence cannot be converted to an unsigned number.
        /// </summary>
        public HttpBase InitServer() {
            string ip = Program.Config.Conn.ServerIP;
            ulong licenca = 0;
            if (string.IsNullOrEmpty(ip)) {
                MsgBox.Warning(Program.Config.Conn.GetMsgStatusString(3));
                return null;
            }
            if (Program.Config.Conn.ServerPort == 0) {
                MsgBox.Warning(Program.Config.Conn.GetMsgStatusString(4));
                return null;
            }
            try {
                licenca = Convert.ToUInt64(Program.Config.Company.Licenca);
            }
            catch {
                MsgBox.Warning(Program.Config.Company.GetMsgStatusString(15));
                return null;
            }
            byte[] randomBytes = null;
            string dblHash = null;
            // The licence, cast to 32 bits, seeds the hash string and random bytes that are passed
            // to the HTTP client.
            HttpBase.RandomizeDblString((uint)licenca, out dblHash, out randomBytes);
            return new HttpBase(ip, (ushort)Program.Config.Conn.ServerPort, dblHash, randomBytes) {
                TimeOut = (ushort)Program.Config.Conn.TimeOut
            };
        }

    }
}
