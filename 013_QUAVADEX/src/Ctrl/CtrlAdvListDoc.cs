/*
 * Lists the stored document headers of one document type in a templated touch list, rewrites date,
 * time and third-party columns as each row is validated, and turns button taps on a row into edit,
 * send, delete or pass-through actions. Init must run first: it keeps the database object that
 * every record lookup, CDocumento, Sincronize and Form_Doc use, and it gives the list a SQL CE
 * command built from the current query. Reload later swaps in fresh command text before the base
 * class reloads, so changes to Query or Tpdoc show up at the next reload. Each button handler
 * looks up the tapped row's document by type and number and raises HndButtonClick so a host can
 * react or cancel. After that, Edit opens a modal form, Send runs a synchronisation, and Delete
 * removes the document; each of these reloads the list. The m_isCli flag is shared between the
 * property setters and row validation: setters reset it and the next validated row decides it
 * again and relabels the third-party cell.
 */
using Resco.Controls.AdvancedList;
using System;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.Windows.Forms;
using QUAVADEX.Forms;
using QUAVADEX_Conn;
using RALTAREL;
using RALTAREL.BD;
using RALTAREL.BD.TBL;
using RALTAREL.Docum;
using RALTAREL.Msg;
using RALTAREL.Util;

namespace QUAVADEX.Ctrl
{
    /// <summary>
    /// A list control whose rows are document headers. Its five row templates are built in
    /// InitComponent, and taps on their buttons all arrive in m_advList_ButtonClick.
    /// </summary>
    public class CtrlAdvListDoc : CtrlAdvList
    {
        
        /// <summary>
        /// Raised with the looked-up DocFchRec as sender and AdvListButtonClickEventArgs naming the
        /// button. The sender is null when the lookup found nothing. For Edit, Send and Delete the
        /// handler reads args.Cancel after raising the event, so a subscriber that sets it stops
        /// the built-in action. For Pick, Print and Sign this event is the whole effect of the tap.
        /// </summary>
        public event OnButtonClick HndButtonClick;

        /// <summary>
        /// Positions of the row templates in m_advList.Templates. The values match the order of the
        /// Templates.Add calls in InitComponent, so reordering those calls changes which template
        /// each value selects. m_advL_RowSelect compares SelectedTemplateIndex with Sign, and the
        /// Sign template's buttons are changed through this index.
        /// </summary>
        public enum TemplateIndex : byte
        {
            Normal = 0,
            Selected = 1,
            Sign = 2,
            Pick = 3,
            Selected3Btn = 4
        }

        /// <summary>
        /// Records whether the third-party column shows client numbers (Cli) or supplier numbers
        /// (For). None means not yet decided, and the next row passed to m_advList_ValidateData
        /// decides it.
        /// </summary>
        private enum IsCli : byte
        {
            None,
            Cli,
            For
        }

        /// <summary>
        /// Container disposed in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Written by m_advList_ValidateData and reset to None by the Query and Tpdoc setters.
        /// </summary>
        private IsCli m_isCli;
        /// <summary>
        /// Database object stored by Init. It is used by every record set opened in this class and
        /// passed to CDocumento, Sincronize and Form_Doc, so Init must run before any row is looked
        /// up or any button is handled.
        /// </summary>
        private DBObj m_db;

        /// <summary>
        /// Document type of the listed documents. Its TpDoc goes into the base query, and the
        /// record itself is handed to CDocumento, Form_Doc and Sincronize.SendAllDocs. It starts as
        /// a default TpDocRec until Tpdoc is set.
        /// </summary>
        TpDocRec m_docTipo = new TpDocRec();

        /// <summary>
        /// Sets up the outer control first, then the list templates and cells, and only then
        /// attaches the three list handlers. The handlers compare against cell objects created in
        /// InitComponent, so the subscriptions come after it.
        /// </summary>
        public CtrlAdvListDoc()
        {

            InitializeComponent();
            InitComponent();

            this.m_advList.RowSelect += new Resco.Controls.AdvancedList.RowEventHandler(this.m_advL_RowSelect);
            this.m_advList.ValidateData += new Resco.Controls.AdvancedList.ValidateDataEventHandler(m_advList_ValidateData);
            this.m_advList.ButtonClick += new Resco.Controls.AdvancedList.ButtonEventHandler(m_advList_ButtonClick);

        }

        /// <summary>
        /// Disposes the component container when called from Dispose(), then lets the base class
        /// release the list and its own resources.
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
        /// Sets only the outer control's DPI scaling, window background and 240 by 320 size. The
        /// list inside it is configured by InitComponent.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Name = "CtrlAdvListDoc";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Returns the full record behind the list's active row. The result is null when the list
        /// is empty, when ActiveRowIndex is -1, or when no record has that type and number. Needs
        /// m_db, so Init must have run.
        /// </summary>
        public DocFchRec GetSelectedRow()
        {
            DocFchRec doc = null;
            if (this.m_advList.DataRows.Count > 0 && this.m_advList.ActiveRowIndex != -1)
            {

                // The key comes from the active row's TpDoc and NrDoc columns. It is not taken
                // from the row a button was tapped on.
                long tpdoc = (long)this.m_advList.DataRows[this.m_advList.ActiveRowIndex]["TpDoc"];
                long nrdoc = (long)this.m_advList.DataRows[this.m_advList.ActiveRowIndex]["NrDoc"];
                // The same two-value array serves below as both the lower and the upper key of the
                // index range, so the range covers exactly the one TpDoc and NrDoc pair.
                object[] obj = new object[2] { tpdoc, nrdoc };
                
                // First positions on the matching record, if any. The record set is disposed by
                // using once the record has been copied into a new DocFchRec.
                using (var recSet = new DocFchRecSet(m_db, "IX_TpDocNrDoc", obj, obj))
                {
                    if (recSet.First())
                        doc = new DocFchRec(recSet.Record);
                }

            }

            return doc;
        }

        /// <summary>
        /// Handles a tap on any button cell. It first loads the tapped row's document, then picks a
        /// branch by the cell's name. Every branch raises HndButtonClick. Edit, Send and Delete
        /// then act on the document unless the subscriber cancelled, and they reload the list
        /// afterwards.
        /// </summary>
        void m_advList_ButtonClick(object sender, CellEventArgs e)
        {

            // The key is read from e.DataRow, the row holding the tapped button, which need not be
            // the active row.
            long tpdoc = (long)e.DataRow["TpDoc"];
            long nrdoc = (long)e.DataRow["NrDoc"];

            object[] obj = new object[2] { tpdoc, nrdoc };
            DocFchRec doc = null;
            // Exact-key lookup on IX_TpDocNrDoc, using the same array as start and end. doc stays
            // null when no record matches.
            using (var recSet = new DocFchRecSet(m_db, "IX_TpDocNrDoc", obj, obj))
            {
                if (recSet.First())
                    doc = new DocFchRec(recSet.Record);

            }
            // Names are compared rather than cell objects. buttonCell1 to buttonCell7 in the Sign
            // and three-button templates are given the names m_btn_Send, m_btn_Delete, m_btn_Edit
            // and m_btn_Print, so taps on them take the same branches as the buttons of the
            // selected template.
            if (e.Cell.Name.Equals(m_btn_Pick.Name))
            {
                // Pick only reports NewPickDoc to the host; nothing else happens here.
                AdvListButtonClickEventArgs args = new AdvListButtonClickEventArgs(TemplateButton.NewPickDoc);
                if (HndButtonClick != null)
                    HndButtonClick(doc, args);
            }
            else if (e.Cell.Name.Equals(m_btn_Edit.Name))
            {

                // The host sees the Edit request before the form opens and can cancel it through
                // args.Cancel.
                AdvListButtonClickEventArgs args = new AdvListButtonClickEventArgs(TemplateButton.Edit);
                if (HndButtonClick != null)
                    HndButtonClick(doc, args);
                if (!args.Cancel)
                {
                    // Reopens the document from the control's current document type and the row's
                    // number. The using block disposes it after the form has closed.
                    using (CDocumento docObj = new CDocumento(m_docTipo, doc.NrDoc, m_db))
                    {
                        bool ok = docObj.Read();
                        // Trace.Assert reports the message when Read returns false. The if below
                        // then skips the form in that case.
                        Trace.Assert(ok, "CtrldvListDoc.m_advList_ButtonClick: O cursor deve estar posicioado nu, registo.");
                        if (ok)
                        {
                            // Opens the edit form modally in update context. After ShowDialog
                            // returns, Reload is passed the current ActiveRowIndex so the same
                            // position stays selected with refreshed data.
                            using (Form_Doc form = new Form_Doc(m_db, m_docTipo, docObj, Ctx.Update))
                            {
                                form.ShowDialog();
                                Reload(this.m_advList.ActiveRowIndex);
                            }
                        }
                    }
                }
            }
            else if (e.Cell.Name.Equals(m_btn_Send.Name))
            {

                // Send raises the event first. A cancel from the host ends the branch before any
                // prompt appears.
                AdvListButtonClickEventArgs args = new AdvListButtonClickEventArgs(TemplateButton.SendDoc);
                if (HndButtonClick != null)
                    HndButtonClick(doc, args);
                if (args.Cancel)
                    return;

                // Two confirmations are needed. The second, critical one warns that the document
                // will be removed after it is sent. Declining either ends the branch with nothing
                // changed.
                if (!MsgBox.YesAnswer("Enviar o documento?"))
                    return;

                if (!MsgBox.YesAnswer_Critical("Depois do envio o documento será eliminado."+"Continuar?"))
                    return;
                
                
                // Not wrapped in using. The finally below disposes it and covers Read,
                // registration and sending.
                CDocumento docObj = new CDocumento(m_docTipo, doc.NrDoc, m_db);
                
                try
                {
                    if (docObj.Read()) {
                        
                        // Sincronize reports through the message boxes: its info and error
                        // callbacks show messages, and its yes/no callback asks the user.
                        Sincronize sincro = new Sincronize(m_db);
                        sincro.ShowInfoMsg += MsgBox.Info;
                        sincro.ShowErrMsg += MsgBox.Err;
                        sincro.YesAnswer += MsgBox.YesAnswer;
                        // Repaints the control before the progress bar is created for it.
                        this.Refresh();
                        
                        // barra de progresso
                        CtrlProgressBar pbr = new CtrlProgressBar(this);
                        // The synchronisation receives pbr.Set as its progress callback, so its
                        // progress updates go to this bar.
                        sincro.HndPBar = pbr.Set;
                        
                        // A nonzero result from DeveiceRegister stops the send. The bar is closed
                        // here because the inner finally that closes it otherwise has not been
                        // reached yet.
                        if (sincro.DeveiceRegister() != 0)
                        {
                            pbr.Close();    return;
                        }

                        int nMovSent;
                        // The inner finally closes the bar even if SendDocumento throws. The
                        // exception then goes on to the outer catch, which shows it.
                        try
                        {
                            nMovSent = sincro.SendDocumento(docObj);
                        }
                        finally
                        {
                            pbr.Close();
                        }
                        
                        this.Refresh();

                        // A negative count counts as failure: no message and no reload. Zero or
                        // more shows the confirmation and reloads with -1, so no row is selected,
                        // because per the earlier prompt the sent document is removed.
                        if (nMovSent >= 0)
                        {
                            MsgBox.Info("O documento foi enviado para o BelsaVia.");
                            this.Reload(-1);
                        }

                    }
                }
                
                catch (Exception ex)
                {
                    // Any exception from Read, registration or sending is shown as an error box
                    // and not rethrown, so the list stays as it was.
                    MsgBox.Err(ex.Message);
                }
                finally
                {
                    docObj.Dispose();
                }

            }

            else if (e.Cell.Name.Equals(m_btn_Delete.Name))
            {

                // Delete raises the event first. A cancel from the host returns before the
                // confirmation prompt.
                AdvListButtonClickEventArgs args = new AdvListButtonClickEventArgs(TemplateButton.Delete);
                if (HndButtonClick != null)
                    HndButtonClick(doc, args);
                if (args.Cancel)
                    return;

                if (!MsgBox.YesAnswer_Critical("Tem a certeza de que pretende eliminar o documento?"))
                    return;

                CDocumento docObj = new CDocumento(m_docTipo, doc.NrDoc, m_db);
                
                try
                {
                    if (docObj.Read()) {
                        
                        // On success the list reloads before the message appears, so the deleted
                        // row is already gone. On failure the text from GetLastError is shown and
                        // the list is left as it was. If Read fails, nothing is shown.
                        if (docObj.Delete(0))
                        {
                            this.Reload(-1);
                            MsgBox.Info("O documento foi eliminado.");
                        }
                        else
                            MsgBox.Err(docObj.GetLastError());
                    }
                }
                finally
                {
                    docObj.Dispose();
                }

            }

            else if (e.Cell.Name.Equals(m_btn_Print.Name))
            {
                // Print only reports to the host; this control does no printing itself.
                AdvListButtonClickEventArgs args = new AdvListButtonClickEventArgs(TemplateButton.Print);
                if (HndButtonClick != null)
                    HndButtonClick(doc, args);
            }

            else if (e.Cell.Name.Equals(m_btn_Sign.Name))
            {

                // Sign only reports to the host. m_advL_RowSelect decides whether this button is
                // visible in the Sign template.
                AdvListButtonClickEventArgs args = new AdvListButtonClickEventArgs(TemplateButton.Sign);
                if (HndButtonClick != null)
                    HndButtonClick(doc, args);

            }

        }

        /// <summary>
        /// Sends every document of the current type in one synchronisation, after two
        /// confirmations. It returns without any prompt when the list has no rows. Any exception is
        /// shown as an error box and not rethrown.
        /// </summary>
        public void SendAllDocs()
        {
            try
            {
                if (m_advList.DataRows.Count < 1)
                    return;

                if (!MsgBox.YesAnswer("Enviar todos os documentos?"))
                    return;

                if (!MsgBox.YesAnswer_Critical("Depois do envio os documentos serão eliminados.Continuar?"))
                    return;
                
                // sincronizacao
                Sincronize sincro = new Sincronize(m_db);
                sincro.ShowInfoMsg += MsgBox.Info;
                sincro.ShowErrMsg += MsgBox.Err;
                sincro.YesAnswer += MsgBox.YesAnswer;
                this.Refresh();
                
                // barra de progresso
                CtrlProgressBar pbr = new CtrlProgressBar(this);
                sincro.HndPBar = pbr.Set;
                
                // The whole m_docTipo record is passed, not a list of rows, so the send does not
                // depend on which rows are loaded. A negative count skips the success message and
                // the reload.
                int nMovSent = sincro.SendAllDocs(m_docTipo);
                // The bar is closed once SendAllDocs returns, before the repaint and the result
                // check.
                pbr.Close();
               
                this.Refresh();

                if (nMovSent >= 0)
                {
                    MsgBox.Info("Os os documentos foram enviados para o BelsaVia.");
                    this.Reload(-1);
                }
            }
            catch (Exception ex)
            {
                MsgBox.Err(ex.Message);
            }
        }


        /// <summary>
        /// Must be called before anything else. It keeps db for all lookups and gives the list a
        /// new SqlCeCommand on a new connection built from db.ConString. The command text is GetQry
        /// at this moment; later changes to Query or Tpdoc reach the command through Reload.
        /// </summary>
        public override void Init(DBObj db)
        {
            m_db = db;
            m_advList.DbConnector.Command = new SqlCeCommand(GetQry(), new SqlCeConnection(db.ConString));
        }

        /// <summary>
        /// Rebuilds the command text on every call, so the latest Query or Tpdoc takes effect, then
        /// lets the base class reload. selectedindex is passed on unchanged. This class passes -1
        /// after a send or delete and the active index after an edit.
        /// </summary>
        public override void Reload(int selectedindex)
        {

            m_advList.DbConnector.CommandText = this.GetQry();

            base.Reload(selectedindex);
           

        }

        /// <summary>
        /// Custom SQL for the list. When null or empty, GetQry falls back to the base query.
        /// </summary>
        private string m_qry;
        /// <summary>
        /// Setting it resets m_isCli, so the next validated row decides the client or supplier
        /// label again. The new text is used at the next Reload.
        /// </summary>
        public string Query
        {
            get { return m_qry; }
            set { m_qry = value; m_isCli = IsCli.None; }
        }

        /// <summary>
        /// Document type of the listed documents. Setting it resets m_isCli. The new type reaches
        /// the list only at the next Reload, because GetBaseQry reads it at that point.
        /// </summary>
        public TpDocRec Tpdoc
        {
            get
            {
                return m_docTipo;
            }
            set
            {
                m_docTipo = value;
                m_isCli = IsCli.None;
            }
        }

        /// <summary>
        /// A non-empty custom query wins. Otherwise the query is built from m_docTipo.
        /// </summary>
        private string GetQry()
        {
            if (!string.IsNullOrEmpty(m_qry))
                return m_qry;

            return this.GetBaseQry();
        }

        /// <summary>
        /// Builds the default query: documents of the current type whose Deleted flag is 0, highest
        /// NrDoc first. For a TpDoc of 7 the result is SELECT * FROM TBL_DocFch WHERE [TpDoc]=7 AND
        /// [Deleted]=0 ORDER BY [NrDoc] DESC;.
        /// </summary>
        private string GetBaseQry()
        {

            // The type number is placed into the text by string.Format, not passed as a parameter.
            // The table and column names are fixed strings.
            return string.Format
                (
                    "SELECT * FROM {0} WHERE [{1}]={2} AND [{3}]=0 ORDER BY [{4}] DESC;",
                    "TBL_DocFch",
                    "TpDoc",
                    m_docTipo.TpDoc,
                    "Deleted",
                    "NrDoc"
                );
        }

        /// <summary>
        /// Called by the list for each row before it is shown. It copies the row into a DocFchRec,
        /// decides the client or supplier label on the first call after a reset, and overwrites
        /// display columns 1, 2, 3, 30 and 31 with formatted text.
        /// </summary>
        void m_advList_ValidateData(object sender, ValidateDataArgs e)
        {

            // Holds the eight-digit text of each date before it is parsed.
            string dateStr = string.Empty;
            
            // Reads all of the row's fields into an array sized by FieldCount. SetValues then
            // fills the record, so the properties read below come from this row.
            object[] objFld = new object[e.DataRow.FieldCount];
            e.DataRow.GetData(objFld);
            DocFchRec rec = new DocFchRec();
            rec.SetValues(objFld);

            // Only the first row validated after a reset decides, and later rows reuse m_isCli. A
            // type for which IsDocEncForn or IsDocEntrada returns true counts as supplier. The
            // label change touches the templates at TemplateIndex and SelectedTemplateIndex.
            if (m_isCli == IsCli.None)
            {
                bool isFor = Docum.IsDocEncForn((uint)rec.TpDoc) || Docum.IsDocEntrada((uint)rec.TpDoc);
                m_isCli = isFor ? IsCli.For : IsCli.Cli;

                if (isFor)
                    SetLabelFornecedor();
                else
                    SetLabelCliente();

            }

            try
            {


                // Zero means no value and is shown as empty text. Otherwise SystemEntryDate is
                // turned into text without padding, parsed as year-month-day and written to column
                // 30 as day-month-year.
                if (rec.SystemEntryDate != 0)
                {
                    dateStr = rec.SystemEntryDate.ToString();
                    e.DataRow[30] = DateTime.ParseExact(dateStr, DateExtention.FmtToString(Date.Format.Fmt.Ymd), Date.Format.FormatProvider).ToString(DateExtention.FmtToString(Date.Format.Fmt.Dmy));
                }
                else
                    e.DataRow[30] = string.Empty;

                if (rec.SystemEntryTime != 0)
                {
                    // The time is padded to six digits before parsing, so 93005 becomes 093005 and
                    // then 09:30:05. Without the padding, any time before ten o'clock has five
                    // digits and ParseExact with HHmmss would throw.
                    string hour = rec.SystemEntryTime.ToString("000000");
                    e.DataRow[31] = DateTime.ParseExact(hour, "HHmmss", Date.Format.FormatProvider).ToString("HH:mm:ss");
                }
                else
                    e.DataRow[31] = string.Empty;

                if (rec.DtDocum != 0)
                {
                    // DtDocum is padded to eight digits, parsed as year-month-day and written to
                    // column 2 as day-month-year. Zero gives empty text.
                    dateStr = rec.DtDocum.ToString("00000000");
                    e.DataRow[2] = DateTime.ParseExact(dateStr, DateExtention.FmtToString(Date.Format.Fmt.Ymd), Date.Format.FormatProvider).ToString(DateExtention.FmtToString(Date.Format.Fmt.Dmy));
                }
                else
                    e.DataRow[2] = string.Empty;

                if (rec.DtLimite != 0)
                {
                    // DtLimite goes through the same padding and conversion as DtDocum but is
                    // written to column 3. Zero gives empty text.
                    dateStr = rec.DtLimite.ToString("00000000");
                    e.DataRow[3] = DateTime.ParseExact(dateStr, DateExtention.FmtToString(Date.Format.Fmt.Ymd), Date.Format.FormatProvider).ToString(DateExtention.FmtToString(Date.Format.Fmt.Dmy));
                }
                else
                    e.DataRow[3] = string.Empty;

                // Column 1 gets number-dash-name of the row's third party. The number is NrCli for
                // clients and NrFor for suppliers, so a client 42 named Name shows as 42-Name.
                TerceiroRec terc = GetTerc(rec.AI_Terc);
                e.DataRow[1] = string.Format("{0}-{1}", m_isCli == IsCli.Cli ? terc.NrCli : terc.NrFor, terc.Nome);

            }
            catch (Exception ex)
            {
                MsgBox.Err(ex.Message);
            }
        }

        /// <summary>
        /// Exact-key lookup on PK_TBL_Terc, using the same one-value array as start and end.
        /// Returns null when no third party has that key.
        /// </summary>
        TerceiroRec GetTerc(long aiterc)
        {
            TerceiroRec terc = null;

            object[] obj = new object[] { aiterc };
            using (var recSet = new TerceiroRecSet(m_db, "PK_TBL_Terc", obj, obj))
            {
                if (recSet.First())
                    terc = new TerceiroRec(recSet.Record);
            }
            return terc;
        }

        /// <summary>
        /// Label used when the listed documents are client documents. The value fills {0}.
        /// </summary>
        void SetLabelCliente()
        {
            SetLabelTerceiro("Cliente       :{0}");
        }

        /// <summary>
        /// Label used when the listed documents are supplier or incoming documents. The value fills
        /// {0}.
        /// </summary>
        void SetLabelFornecedor()
        {
            SetLabelTerceiro("Fornecedor:{0}");
        }

        /// <summary>
        /// Changes the FormatString of the cell named m_AI_Terc in the two templates at
        /// TemplateIndex and SelectedTemplateIndex. Every template here has a text cell with that
        /// name, so the lookup finds one whichever indexes are current. Templates at other indexes
        /// keep their Terceiro label.
        /// </summary>
        void SetLabelTerceiro(string label)
        {

            ((TextCell)this.m_advList.Templates[this.m_advList.TemplateIndex].CellTemplates["m_AI_Terc"]).FormatString = label;
            ((TextCell)this.m_advList.Templates[this.m_advList.SelectedTemplateIndex].CellTemplates["m_AI_Terc"]).FormatString = label;
        }

        /// <summary>
        /// Acts only while the selected-row template is Sign. It changes the Sign template itself,
        /// so the visibility applies to whichever row is drawn with it next.
        /// </summary>
        void m_advL_RowSelect(object sender, RowEventArgs e)
        {
            if (this.m_advList.SelectedTemplateIndex == (byte)TemplateIndex.Sign)
            {
                // A non-empty string in column 29 hides the Delete and Sign buttons of the Sign
                // template. An empty or null value shows them again.
                if (!string.IsNullOrEmpty((string)e.DataRow[29]))
                {
                    this.m_advList.Templates[(byte)TemplateIndex.Sign].CellTemplates["m_btn_Delete"].Visible = false;
                    this.m_advList.Templates[(byte)TemplateIndex.Sign].CellTemplates["m_btn_Sign"].Visible = false;
                }
                else
                {
                    this.m_advList.Templates[(byte)TemplateIndex.Sign].CellTemplates["m_btn_Delete"].Visible = true;
                    this.m_advList.Templates[(byte)TemplateIndex.Sign].CellTemplates["m_btn_Sign"].Visible = true;
                }
            }
        }


        /// <summary>
        /// Builds the five row templates and their cells and adds them to m_advList in
        /// TemplateIndex order. It then puts the list into this control. Cells showing the same
        /// field carry the same Name in every template, and code finds them through that shared
        /// name.
        /// </summary>
        void InitComponent()
        {
            // Loads the button images from resources keyed by each cell's field name plus
            // ImageDefault or ImagePressed.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlAdvListDoc));
            this.textCell1 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell2 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell3 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell4 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell5 = new Resco.Controls.AdvancedList.TextCell();
            this.m_AI_Terc = new Resco.Controls.AdvancedList.TextCell();
            this.TemplateNormal = new Resco.Controls.AdvancedList.RowTemplate();
            this.m_btn_bar_sel = new Resco.Controls.AdvancedList.Cell();
            this.m_btn_Send = new Resco.Controls.AdvancedList.ButtonCell();
            this.m_btn_Delete = new Resco.Controls.AdvancedList.ButtonCell();
            this.m_btn_Edit = new Resco.Controls.AdvancedList.ButtonCell();
            this.textCell6 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell7 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell8 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell9 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell10 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell12 = new Resco.Controls.AdvancedList.TextCell();
            this.m_btn_Print = new Resco.Controls.AdvancedList.ButtonCell();
            this.TextCell11 = new Resco.Controls.AdvancedList.TextCell();
            this.TemplateSelected = new Resco.Controls.AdvancedList.RowTemplate();
            this.m_btn_bar_sign = new Resco.Controls.AdvancedList.Cell();
            this.buttonCell1 = new Resco.Controls.AdvancedList.ButtonCell();
            this.buttonCell2 = new Resco.Controls.AdvancedList.ButtonCell();
            this.buttonCell3 = new Resco.Controls.AdvancedList.ButtonCell();
            this.textCell14 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell15 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell16 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell17 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell18 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell20 = new Resco.Controls.AdvancedList.TextCell();
            this.m_btn_Sign = new Resco.Controls.AdvancedList.ButtonCell();
            this.buttonCell4 = new Resco.Controls.AdvancedList.ButtonCell();
            this.TextCell13 = new Resco.Controls.AdvancedList.TextCell();
            this.TemplateSign = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell19 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell21 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell22 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell23 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell24 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell25 = new Resco.Controls.AdvancedList.TextCell();
            this.m_btn_Pick = new Resco.Controls.AdvancedList.ButtonCell();
            this.TextCell26 = new Resco.Controls.AdvancedList.TextCell();
            this.TemplatePick = new Resco.Controls.AdvancedList.RowTemplate();
            this.m_btn_bar_3b = new Resco.Controls.AdvancedList.Cell();
            this.buttonCell5 = new Resco.Controls.AdvancedList.ButtonCell();
            this.buttonCell6 = new Resco.Controls.AdvancedList.ButtonCell();
            this.buttonCell7 = new Resco.Controls.AdvancedList.ButtonCell();
            this.textCell27 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell28 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell29 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell30 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell31 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell32 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell33 = new Resco.Controls.AdvancedList.TextCell();
            this.TemplateSelected3Button = new Resco.Controls.AdvancedList.RowTemplate();
            this.SuspendLayout();
            // 
            // m_advList
            // 
            this.m_advList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            // Starts with no rows. Rows arrive from the SQL CE command set in Init when the list
            // reloads.
            this.m_advList.DataRows.Clear();
            this.m_advList.DelayLoad = true;
            this.m_advList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_advList.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.White, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.LightGray, Resco.Controls.AdvancedList.FillDirection.FromCenter);
            this.m_advList.GridColor = System.Drawing.Color.DimGray;
            this.m_advList.KeyNavigation = true;
            this.m_advList.Location = new System.Drawing.Point(0, 0);
            this.m_advList.Name = "m_advList";
            this.m_advList.ScrollbarWidth = 5;
            // The active row is drawn with template 1, TemplateSelected. The Sign branch of
            // m_advL_RowSelect only runs if this is changed to 2.
            this.m_advList.SelectedTemplateIndex = 1;
            this.m_advList.ShowScrollbar = false;
            this.m_advList.Size = new System.Drawing.Size(240, 268);
            this.m_advList.TabIndex = 3;
            // The order of these five Add calls fixes indexes 0 to 4, matching Normal, Selected,
            // Sign, Pick and Selected3Btn in TemplateIndex.
            this.m_advList.Templates.Add(this.TemplateNormal);
            this.m_advList.Templates.Add(this.TemplateSelected);
            this.m_advList.Templates.Add(this.TemplateSign);
            this.m_advList.Templates.Add(this.TemplatePick);
            this.m_advList.Templates.Add(this.TemplateSelected3Button);
            this.m_advList.TouchScrolling = true;
            // 
            // textCell1
            // 
            this.textCell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // Each text cell binds a column by name through CellSource.ColumnName. FormatString
            // places the column's value where {0} is.
            this.textCell1.CellSource.ColumnName = "NrDoc";
            this.textCell1.DesignName = "textCell1";
            this.textCell1.ForeColor = System.Drawing.Color.Black;
            this.textCell1.FormatString = "NrDoc.      :{0}";
            this.textCell1.Location = new System.Drawing.Point(5, 5);
            // Named m_NrDoc like the NrDoc cells of the other templates, so a lookup by that name
            // finds the matching cell in any template.
            this.textCell1.Name = "m_NrDoc";
            this.textCell1.Size = new System.Drawing.Size(171, 16);
            this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // textCell2
            // 
            this.textCell2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell2.CellSource.ColumnName = "Obs";
            this.textCell2.DesignName = "textCell2";
            this.textCell2.ForeColor = System.Drawing.Color.Black;
            this.textCell2.FormatString = "Obs.           :{0}";
            // Obs sits at y 68 with height 17, so in the normal template it ends at 85, just
            // inside the template height of 86.
            this.textCell2.Location = new System.Drawing.Point(5, 68);
            this.textCell2.Name = "m_Obs";
            this.textCell2.Size = new System.Drawing.Size(235, 17);
            this.textCell2.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // textCell3
            // 
            this.textCell3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell3.CellSource.ColumnName = "DtDocum";
            this.textCell3.DesignName = "textCell3";
            this.textCell3.FormatString = "Data Doc.  :{0}";
            this.textCell3.Location = new System.Drawing.Point(5, 20);
            this.textCell3.Name = "m_DtDoc";
            this.textCell3.Size = new System.Drawing.Size(235, 17);
            // 
            // textCell4
            // 
            this.textCell4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell4.CellSource.ColumnName = "DtLimite";
            this.textCell4.DesignName = "textCell4";
            this.textCell4.FormatString = "Data Venc. :{0}";
            this.textCell4.Location = new System.Drawing.Point(5, 36);
            this.textCell4.Name = "m_DtLim";
            this.textCell4.Size = new System.Drawing.Size(235, 17);
            // 
            // textCell5
            // 
            this.textCell5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell5.CellSource.ColumnName = "NrArm";
            this.textCell5.DesignName = "textCell5";
            this.textCell5.FormatString = "Arm.:{0}";
            // The warehouse cell sits at x 175, right of the 171-wide document number cell, on the
            // same top line.
            this.textCell5.Location = new System.Drawing.Point(175, 5);
            this.textCell5.Name = "m_Arm";
            this.textCell5.Size = new System.Drawing.Size(65, 16);
            // 
            // m_AI_Terc
            // 
            this.m_AI_Terc.CellSource.ColumnName = "AI_Terc";
            this.m_AI_Terc.DesignName = "m_AI_Terc";
            this.m_AI_Terc.FormatString = "Terceiro      : {0}";
            this.m_AI_Terc.Location = new System.Drawing.Point(5, 52);
            this.m_AI_Terc.Name = "m_AI_Terc";
            this.m_AI_Terc.Size = new System.Drawing.Size(235, 17);
            // 
            // TemplateNormal
            // 
            this.TemplateNormal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.TemplateNormal.CellTemplates.Add(this.textCell1);
            this.TemplateNormal.CellTemplates.Add(this.textCell2);
            this.TemplateNormal.CellTemplates.Add(this.textCell3);
            this.TemplateNormal.CellTemplates.Add(this.textCell4);
            this.TemplateNormal.CellTemplates.Add(this.textCell5);
            this.TemplateNormal.CellTemplates.Add(this.m_AI_Terc);
            this.TemplateNormal.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.FromCenter);
            // 86 pixels holds the five text lines, from y 5 down to Obs ending at 85. Rows that
            // are not active have no buttons.
            this.TemplateNormal.Height = 86;
            this.TemplateNormal.Name = "TemplateNormal";
            // 
            // m_btn_bar_sel
            // 
            this.m_btn_bar_sel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btn_bar_sel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.m_btn_bar_sel.DesignName = "m_btn_bar_sel";
            // Coloured bar behind the four buttons of the selected template, 40 high from y 102.
            // Together they fill the template height of 142 exactly.
            this.m_btn_bar_sel.Location = new System.Drawing.Point(5, 102);
            this.m_btn_bar_sel.Name = "m_btn_bar_sel";
            this.m_btn_bar_sel.Size = new System.Drawing.Size(234, 40);
            // 
            // m_btn_Send
            // 
            this.m_btn_Send.AutoTransparent = true;
            this.m_btn_Send.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.m_btn_Send.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.m_btn_Send.CellSource.ConstantData = "-1";
            this.m_btn_Send.DesignName = "m_btn_Send";
            this.m_btn_Send.ImageAlignment = Resco.Controls.AdvancedList.Alignment.Left;
            this.m_btn_Send.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_btn_Send.ImageDefault")));
            this.m_btn_Send.ImagePressed = ((System.Drawing.Image)(resources.GetObject("m_btn_Send.ImagePressed")));
            // The four buttons of the selected template run left to right: Edit at 5, Send at 51,
            // Print at 143, Delete at 192.
            this.m_btn_Send.Location = new System.Drawing.Point(51, 102);
            this.m_btn_Send.Name = "m_btn_Send";
            this.m_btn_Send.PressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.m_btn_Send.PressedBorderColor = System.Drawing.Color.Black;
            this.m_btn_Send.PressedForeColor = System.Drawing.Color.Black;
            this.m_btn_Send.Selectable = true;
            this.m_btn_Send.Size = new System.Drawing.Size(46, 41);
            // The caption reads Send in Portuguese. The Delete, Edit, Print and Sign buttons below
            // likewise carry Portuguese captions.
            this.m_btn_Send.Text = "Enviar";
            this.m_btn_Send.TextAlignment = Resco.Controls.AdvancedList.Alignment.Center;
            // 
            // m_btn_Delete
            // 
            this.m_btn_Delete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btn_Delete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.m_btn_Delete.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.m_btn_Delete.CellSource.ConstantData = "-1";
            this.m_btn_Delete.DesignName = "m_btn_Delete";
            this.m_btn_Delete.ImageAlignment = Resco.Controls.AdvancedList.Alignment.Left;
            this.m_btn_Delete.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_btn_Delete.ImageDefault")));
            this.m_btn_Delete.ImagePressed = ((System.Drawing.Image)(resources.GetObject("m_btn_Delete.ImagePressed")));
            // Anchored top and right, so the button stays at the right edge if the row becomes
            // wider.
            this.m_btn_Delete.Location = new System.Drawing.Point(192, 102);
            this.m_btn_Delete.Name = "m_btn_Delete";
            this.m_btn_Delete.PressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.m_btn_Delete.PressedBorderColor = System.Drawing.Color.Black;
            this.m_btn_Delete.PressedForeColor = System.Drawing.Color.Black;
            this.m_btn_Delete.Selectable = true;
            this.m_btn_Delete.Size = new System.Drawing.Size(48, 40);
            this.m_btn_Delete.Text = "Apagar";
            this.m_btn_Delete.TextAlignment = Resco.Controls.AdvancedList.Alignment.Center;
            // 
            // m_btn_Edit
            // 
            this.m_btn_Edit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.m_btn_Edit.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.m_btn_Edit.CellSource.ConstantData = "-1";
            this.m_btn_Edit.DesignName = "m_btn_Edit";
            this.m_btn_Edit.ImageAlignment = Resco.Controls.AdvancedList.Alignment.Left;
            this.m_btn_Edit.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_btn_Edit.ImageDefault")));
            this.m_btn_Edit.ImagePressed = ((System.Drawing.Image)(resources.GetObject("m_btn_Edit.ImagePressed")));
            this.m_btn_Edit.Location = new System.Drawing.Point(5, 102);
            this.m_btn_Edit.Name = "m_btn_Edit";
            this.m_btn_Edit.PressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.m_btn_Edit.PressedBorderColor = System.Drawing.Color.Black;
            this.m_btn_Edit.PressedForeColor = System.Drawing.Color.Black;
            this.m_btn_Edit.Selectable = true;
            this.m_btn_Edit.Size = new System.Drawing.Size(46, 40);
            this.m_btn_Edit.Text = "Editar";
            this.m_btn_Edit.TextAlignment = Resco.Controls.AdvancedList.Alignment.Center;
            // 
            // textCell6
            // 
            this.textCell6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell6.CellSource.ColumnName = "NrDoc";
            this.textCell6.DesignName = "textCell6";
            this.textCell6.ForeColor = System.Drawing.Color.Black;
            this.textCell6.FormatString = "NrDoc.      :{0}";
            this.textCell6.Location = new System.Drawing.Point(5, 5);
            // The selected template shows the same fields as the normal one and adds TotDoc. Obs
            // moves down to y 84 to make room.
            this.textCell6.Name = "m_NrDoc";
            this.textCell6.Size = new System.Drawing.Size(171, 16);
            this.textCell6.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // textCell7
            // 
            this.textCell7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell7.CellSource.ColumnName = "Obs";
            this.textCell7.DesignName = "textCell7";
            this.textCell7.ForeColor = System.Drawing.Color.Black;
            this.textCell7.FormatString = "Obs.           :{0}";
            this.textCell7.Location = new System.Drawing.Point(5, 84);
            this.textCell7.Name = "m_Obs";
            this.textCell7.Size = new System.Drawing.Size(235, 18);
            this.textCell7.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // textCell8
            // 
            this.textCell8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell8.CellSource.ColumnName = "DtDocum";
            this.textCell8.DesignName = "textCell8";
            this.textCell8.FormatString = "Data Doc.  :{0}";
            this.textCell8.Location = new System.Drawing.Point(5, 20);
            this.textCell8.Name = "m_DtDoc";
            this.textCell8.Size = new System.Drawing.Size(235, 17);
            // 
            // textCell9
            // 
            this.textCell9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell9.CellSource.ColumnName = "DtLimite";
            this.textCell9.DesignName = "textCell9";
            this.textCell9.FormatString = "Data Venc. :{0}";
            this.textCell9.Location = new System.Drawing.Point(5, 36);
            this.textCell9.Name = "m_DtLim";
            this.textCell9.Size = new System.Drawing.Size(235, 17);
            // 
            // textCell10
            // 
            this.textCell10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell10.CellSource.ColumnName = "NrArm";
            this.textCell10.DesignName = "textCell10";
            this.textCell10.FormatString = "Arm.:{0}";
            this.textCell10.Location = new System.Drawing.Point(175, 5);
            this.textCell10.Name = "m_Arm";
            this.textCell10.Size = new System.Drawing.Size(65, 16);
            // 
            // textCell12
            // 
            this.textCell12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell12.CellSource.ColumnName = "TotDoc";
            this.textCell12.DesignName = "textCell12";
            // The total uses group separators and two decimals from the current culture. 1234.5
            // shows as 1,234.50€ under an invariant culture.
            this.textCell12.FormatString = "Total Doc :{0:#,0.00}€";
            this.textCell12.Location = new System.Drawing.Point(5, 68);
            this.textCell12.Name = "m_TotDoc";
            this.textCell12.Size = new System.Drawing.Size(235, 17);
            this.textCell12.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // m_btn_Print
            // 
            this.m_btn_Print.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btn_Print.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.m_btn_Print.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.m_btn_Print.CellSource.ConstantData = "-1";
            this.m_btn_Print.DesignName = "m_btn_Print";
            this.m_btn_Print.ImageAlignment = Resco.Controls.AdvancedList.Alignment.Left;
            this.m_btn_Print.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_btn_Print.ImageDefault")));
            this.m_btn_Print.ImagePressed = ((System.Drawing.Image)(resources.GetObject("m_btn_Print.ImagePressed")));
            this.m_btn_Print.Location = new System.Drawing.Point(143, 102);
            this.m_btn_Print.Name = "m_btn_Print";
            this.m_btn_Print.PressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.m_btn_Print.PressedBorderColor = System.Drawing.Color.Black;
            this.m_btn_Print.PressedForeColor = System.Drawing.Color.Black;
            this.m_btn_Print.Selectable = true;
            this.m_btn_Print.Size = new System.Drawing.Size(49, 40);
            this.m_btn_Print.Text = "Imprimir";
            this.m_btn_Print.TextAlignment = Resco.Controls.AdvancedList.Alignment.Center;
            // 
            // TextCell11
            // 
            this.TextCell11.CellSource.ColumnName = "AI_Terc";
            this.TextCell11.DesignName = "TextCell11";
            this.TextCell11.FormatString = "Terceiro       : {0}";
            this.TextCell11.Location = new System.Drawing.Point(5, 52);
            // Declared as TextCell11 but named m_AI_Terc, which is the name SetLabelTerceiro looks
            // up in the selected template.
            this.TextCell11.Name = "m_AI_Terc";
            this.TextCell11.Size = new System.Drawing.Size(235, 17);
            // 
            // TemplateSelected
            // 
            this.TemplateSelected.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TemplateSelected.CellTemplates.Add(this.m_btn_bar_sel);
            this.TemplateSelected.CellTemplates.Add(this.m_btn_Send);
            this.TemplateSelected.CellTemplates.Add(this.m_btn_Delete);
            this.TemplateSelected.CellTemplates.Add(this.m_btn_Edit);
            this.TemplateSelected.CellTemplates.Add(this.textCell6);
            this.TemplateSelected.CellTemplates.Add(this.textCell7);
            this.TemplateSelected.CellTemplates.Add(this.textCell8);
            this.TemplateSelected.CellTemplates.Add(this.textCell9);
            this.TemplateSelected.CellTemplates.Add(this.textCell10);
            this.TemplateSelected.CellTemplates.Add(this.textCell12);
            this.TemplateSelected.CellTemplates.Add(this.m_btn_Print);
            this.TemplateSelected.CellTemplates.Add(this.TextCell11);
            this.TemplateSelected.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Moccasin, Resco.Controls.AdvancedList.FillDirection.FromCenter);
            // 142 holds the text lines, which end at 102, plus the 40-high button bar.
            this.TemplateSelected.Height = 142;
            this.TemplateSelected.Name = "TemplateSelected";
            // 
            // m_btn_bar_sign
            // 
            this.m_btn_bar_sign.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btn_bar_sign.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.m_btn_bar_sign.DesignName = "m_btn_bar_sign";
            // The Sign template's button bar starts at y 100, two pixels higher than in the
            // selected template.
            this.m_btn_bar_sign.Location = new System.Drawing.Point(5, 100);
            this.m_btn_bar_sign.Name = "m_btn_bar_sign";
            this.m_btn_bar_sign.Size = new System.Drawing.Size(235, 40);
            // 
            // buttonCell1
            // 
            this.buttonCell1.AutoTransparent = true;
            this.buttonCell1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell1.CellSource.ConstantData = "-1";
            this.buttonCell1.DesignName = "buttonCell1";
            this.buttonCell1.ImageAlignment = Resco.Controls.AdvancedList.Alignment.Left;
            this.buttonCell1.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell1.ImageDefault")));
            this.buttonCell1.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell1.ImagePressed")));
            this.buttonCell1.Location = new System.Drawing.Point(51, 100);
            // Named m_btn_Send, so m_advList_ButtonClick's name comparison sends a tap on this
            // Sign-template button down the Send branch.
            this.buttonCell1.Name = "m_btn_Send";
            this.buttonCell1.PressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell1.PressedBorderColor = System.Drawing.Color.Black;
            this.buttonCell1.PressedForeColor = System.Drawing.Color.Black;
            this.buttonCell1.Selectable = true;
            this.buttonCell1.Size = new System.Drawing.Size(46, 40);
            this.buttonCell1.Text = "Enviar";
            this.buttonCell1.TextAlignment = Resco.Controls.AdvancedList.Alignment.Center;
            // 
            // buttonCell2
            // 
            this.buttonCell2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCell2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell2.CellSource.ConstantData = "-1";
            this.buttonCell2.DesignName = "buttonCell2";
            this.buttonCell2.ImageAlignment = Resco.Controls.AdvancedList.Alignment.Left;
            this.buttonCell2.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell2.ImageDefault")));
            this.buttonCell2.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell2.ImagePressed")));
            this.buttonCell2.Location = new System.Drawing.Point(149, 100);
            // Named m_btn_Delete, so a tap here takes the Delete branch. m_advL_RowSelect also
            // finds this cell by that name to hide or show it.
            this.buttonCell2.Name = "m_btn_Delete";
            this.buttonCell2.PressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell2.PressedBorderColor = System.Drawing.Color.Black;
            this.buttonCell2.PressedForeColor = System.Drawing.Color.Black;
            this.buttonCell2.Selectable = true;
            this.buttonCell2.Size = new System.Drawing.Size(48, 40);
            this.buttonCell2.Text = "Apagar";
            this.buttonCell2.TextAlignment = Resco.Controls.AdvancedList.Alignment.Center;
            // 
            // buttonCell3
            // 
            this.buttonCell3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell3.CellSource.ConstantData = "-1";
            this.buttonCell3.DesignName = "buttonCell3";
            this.buttonCell3.ImageAlignment = Resco.Controls.AdvancedList.Alignment.Left;
            this.buttonCell3.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell3.ImageDefault")));
            this.buttonCell3.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell3.ImagePressed")));
            this.buttonCell3.Location = new System.Drawing.Point(5, 100);
            // Named m_btn_Edit, so a tap here takes the Edit branch like m_btn_Edit in the
            // selected template.
            this.buttonCell3.Name = "m_btn_Edit";
            this.buttonCell3.PressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell3.PressedBorderColor = System.Drawing.Color.Black;
            this.buttonCell3.PressedForeColor = System.Drawing.Color.Black;
            this.buttonCell3.Selectable = true;
            this.buttonCell3.Size = new System.Drawing.Size(46, 40);
            this.buttonCell3.Text = "Editar";
            this.buttonCell3.TextAlignment = Resco.Controls.AdvancedList.Alignment.Center;
            // 
            // textCell14
            // 
            this.textCell14.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell14.CellSource.ColumnName = "NrDoc";
            this.textCell14.DesignName = "textCell14";
            this.textCell14.ForeColor = System.Drawing.Color.Black;
            this.textCell14.FormatString = "NrDoc.      :{0}";
            this.textCell14.Location = new System.Drawing.Point(5, 5);
            this.textCell14.Name = "m_NrDoc";
            this.textCell14.Size = new System.Drawing.Size(171, 16);
            this.textCell14.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // textCell15
            // 
            this.textCell15.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell15.CellSource.ColumnName = "Obs";
            this.textCell15.DesignName = "textCell15";
            this.textCell15.ForeColor = System.Drawing.Color.Black;
            this.textCell15.FormatString = "Obs.           :{0}";
            this.textCell15.Location = new System.Drawing.Point(5, 84);
            this.textCell15.Name = "m_Obs";
            this.textCell15.Size = new System.Drawing.Size(235, 17);
            this.textCell15.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // textCell16
            // 
            this.textCell16.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell16.CellSource.ColumnName = "DtDocum";
            this.textCell16.DesignName = "textCell16";
            this.textCell16.FormatString = "Data Doc.  :{0}";
            this.textCell16.Location = new System.Drawing.Point(5, 20);
            this.textCell16.Name = "m_DtDoc";
            this.textCell16.Size = new System.Drawing.Size(235, 17);
            // 
            // textCell17
            // 
            this.textCell17.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell17.CellSource.ColumnName = "DtLimite";
            this.textCell17.DesignName = "textCell17";
            this.textCell17.FormatString = "Data Venc. :{0}";
            this.textCell17.Location = new System.Drawing.Point(5, 36);
            this.textCell17.Name = "m_DtLim";
            this.textCell17.Size = new System.Drawing.Size(235, 17);
            // 
            // textCell18
            // 
            this.textCell18.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell18.CellSource.ColumnName = "NrArm";
            this.textCell18.DesignName = "textCell18";
            this.textCell18.FormatString = "Arm.:{0}";
            this.textCell18.Location = new System.Drawing.Point(175, 5);
            this.textCell18.Name = "m_Arm";
            this.textCell18.Size = new System.Drawing.Size(65, 16);
            // 
            // textCell20
            // 
            this.textCell20.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell20.CellSource.ColumnName = "TotDoc";
            this.textCell20.DesignName = "textCell20";
            this.textCell20.FormatString = "Total Doc :{0:#,0.00}€";
            this.textCell20.Location = new System.Drawing.Point(5, 68);
            this.textCell20.Name = "m_TotDoc";
            this.textCell20.Size = new System.Drawing.Size(235, 17);
            this.textCell20.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // m_btn_Sign
            // 
            this.m_btn_Sign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btn_Sign.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.m_btn_Sign.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.m_btn_Sign.CellSource.ConstantData = "-1";
            this.m_btn_Sign.DesignName = "m_btn_Sign";
            this.m_btn_Sign.ImageAlignment = Resco.Controls.AdvancedList.Alignment.Left;
            this.m_btn_Sign.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_btn_Sign.ImageDefault")));
            this.m_btn_Sign.ImagePressed = ((System.Drawing.Image)(resources.GetObject("m_btn_Sign.ImagePressed")));
            // The Sign button is at the far right, x 197. m_advL_RowSelect hides it, together with
            // Delete, when column 29 holds text.
            this.m_btn_Sign.Location = new System.Drawing.Point(197, 100);
            this.m_btn_Sign.Name = "m_btn_Sign";
            this.m_btn_Sign.PressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.m_btn_Sign.PressedBorderColor = System.Drawing.Color.Black;
            this.m_btn_Sign.PressedForeColor = System.Drawing.Color.Black;
            this.m_btn_Sign.Selectable = true;
            this.m_btn_Sign.Size = new System.Drawing.Size(45, 40);
            this.m_btn_Sign.Text = "Assinar";
            this.m_btn_Sign.TextAlignment = Resco.Controls.AdvancedList.Alignment.Center;
            // 
            // buttonCell4
            // 
            this.buttonCell4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCell4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell4.CellSource.ConstantData = "-1";
            this.buttonCell4.DesignName = "buttonCell4";
            this.buttonCell4.ImageAlignment = Resco.Controls.AdvancedList.Alignment.Left;
            this.buttonCell4.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell4.ImageDefault")));
            this.buttonCell4.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell4.ImagePressed")));
            this.buttonCell4.Location = new System.Drawing.Point(97, 100);
            // Named m_btn_Print, so a tap on this Sign-template button takes the Print branch.
            this.buttonCell4.Name = "m_btn_Print";
            this.buttonCell4.PressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell4.PressedBorderColor = System.Drawing.Color.Black;
            this.buttonCell4.PressedForeColor = System.Drawing.Color.Black;
            this.buttonCell4.Selectable = true;
            this.buttonCell4.Size = new System.Drawing.Size(52, 40);
            this.buttonCell4.Text = "Imprimir";
            this.buttonCell4.TextAlignment = Resco.Controls.AdvancedList.Alignment.Center;
            // 
            // TextCell13
            // 
            this.TextCell13.CellSource.ColumnName = "AI_Terc";
            this.TextCell13.DesignName = "TextCell13";
            this.TextCell13.FormatString = "Terceiro       : {0}";
            this.TextCell13.Location = new System.Drawing.Point(5, 52);
            this.TextCell13.Name = "m_AI_Terc";
            this.TextCell13.Size = new System.Drawing.Size(235, 17);
            // 
            // TemplateSign
            // 
            this.TemplateSign.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            // The Sign template's buttons run left to right: Edit at 5, Send at 51, Print at 97,
            // Delete at 149, Sign at 197. All of them sit on the bar at y 100.
            this.TemplateSign.CellTemplates.Add(this.m_btn_bar_sign);
            this.TemplateSign.CellTemplates.Add(this.buttonCell1);
            this.TemplateSign.CellTemplates.Add(this.buttonCell2);
            this.TemplateSign.CellTemplates.Add(this.buttonCell3);
            this.TemplateSign.CellTemplates.Add(this.textCell14);
            this.TemplateSign.CellTemplates.Add(this.textCell15);
            this.TemplateSign.CellTemplates.Add(this.textCell16);
            this.TemplateSign.CellTemplates.Add(this.textCell17);
            this.TemplateSign.CellTemplates.Add(this.textCell18);
            this.TemplateSign.CellTemplates.Add(this.textCell20);
            this.TemplateSign.CellTemplates.Add(this.m_btn_Sign);
            this.TemplateSign.CellTemplates.Add(this.buttonCell4);
            this.TemplateSign.CellTemplates.Add(this.TextCell13);
            this.TemplateSign.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Moccasin, Resco.Controls.AdvancedList.FillDirection.FromCenter);
            // 143 covers the text and the bar from y 100 to 140, with a few pixels to spare.
            this.TemplateSign.Height = 143;
            this.TemplateSign.Name = "TemplateSign";
            // 
            // textCell19
            // 
            this.textCell19.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell19.CellSource.ColumnName = "NrDoc";
            this.textCell19.DesignName = "textCell19";
            this.textCell19.ForeColor = System.Drawing.Color.Black;
            this.textCell19.FormatString = "NrDoc.      :{0}";
            this.textCell19.Location = new System.Drawing.Point(5, 5);
            this.textCell19.Name = "m_NrDoc";
            this.textCell19.Size = new System.Drawing.Size(171, 16);
            this.textCell19.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // textCell21
            // 
            this.textCell21.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell21.CellSource.ColumnName = "Obs";
            this.textCell21.DesignName = "textCell21";
            this.textCell21.ForeColor = System.Drawing.Color.Black;
            this.textCell21.FormatString = "Obs.           :{0}";
            this.textCell21.Location = new System.Drawing.Point(5, 84);
            this.textCell21.Name = "m_Obs";
            this.textCell21.Size = new System.Drawing.Size(235, 17);
            this.textCell21.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // textCell22
            // 
            this.textCell22.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell22.CellSource.ColumnName = "DtDocum";
            this.textCell22.DesignName = "textCell22";
            this.textCell22.FormatString = "Data Doc.  :{0}";
            this.textCell22.Location = new System.Drawing.Point(5, 20);
            this.textCell22.Name = "m_DtDoc";
            // The date cells here are 171 wide rather than 235, leaving room on the right for the
            // Pick button.
            this.textCell22.Size = new System.Drawing.Size(171, 17);
            // 
            // textCell23
            // 
            this.textCell23.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell23.CellSource.ColumnName = "DtLimite";
            this.textCell23.DesignName = "textCell23";
            this.textCell23.FormatString = "Data Venc. :{0}";
            this.textCell23.Location = new System.Drawing.Point(5, 36);
            this.textCell23.Name = "m_DtLim";
            this.textCell23.Size = new System.Drawing.Size(171, 17);
            // 
            // textCell24
            // 
            this.textCell24.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell24.CellSource.ColumnName = "NrArm";
            this.textCell24.DesignName = "textCell24";
            this.textCell24.FormatString = "Arm.:{0}";
            this.textCell24.Location = new System.Drawing.Point(175, 5);
            this.textCell24.Name = "m_Arm";
            this.textCell24.Size = new System.Drawing.Size(65, 16);
            // 
            // textCell25
            // 
            this.textCell25.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell25.CellSource.ColumnName = "AI_Terc";
            this.textCell25.DesignName = "textCell25";
            this.textCell25.FormatString = "Terceiro      : {0}";
            this.textCell25.Location = new System.Drawing.Point(5, 52);
            this.textCell25.Name = "m_AI_Terc";
            this.textCell25.Size = new System.Drawing.Size(235, 17);
            // 
            // m_btn_Pick
            // 
            this.m_btn_Pick.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btn_Pick.DesignName = "m_btn_Pick";
            this.m_btn_Pick.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_btn_Pick.ImageDefault")));
            this.m_btn_Pick.ImagePressed = ((System.Drawing.Image)(resources.GetObject("m_btn_Pick.ImagePressed")));
            // The Pick button sits at the right beside the two date lines, at y 22 with height 29.
            // This template has no button bar.
            this.m_btn_Pick.Location = new System.Drawing.Point(198, 22);
            this.m_btn_Pick.Name = "m_btn_Pick";
            this.m_btn_Pick.Selectable = true;
            this.m_btn_Pick.Size = new System.Drawing.Size(42, 29);
            // 
            // TextCell26
            // 
            this.TextCell26.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell26.CellSource.ColumnName = "TotDoc";
            this.TextCell26.DesignName = "TextCell26";
            this.TextCell26.FormatString = "Total Doc :{0:#,0.00}€";
            this.TextCell26.Location = new System.Drawing.Point(5, 68);
            this.TextCell26.Name = "m_TotDoc";
            this.TextCell26.Size = new System.Drawing.Size(235, 17);
            this.TextCell26.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // TemplatePick
            // 
            this.TemplatePick.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            // The Pick template holds the text cells plus a single Pick button, so its rows offer
            // no send, edit or delete.
            this.TemplatePick.CellTemplates.Add(this.textCell19);
            this.TemplatePick.CellTemplates.Add(this.textCell21);
            this.TemplatePick.CellTemplates.Add(this.textCell22);
            this.TemplatePick.CellTemplates.Add(this.textCell23);
            this.TemplatePick.CellTemplates.Add(this.textCell24);
            this.TemplatePick.CellTemplates.Add(this.textCell25);
            this.TemplatePick.CellTemplates.Add(this.m_btn_Pick);
            this.TemplatePick.CellTemplates.Add(this.TextCell26);
            this.TemplatePick.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Moccasin, Resco.Controls.AdvancedList.FillDirection.FromCenter);
            // 102 holds the text down to Obs, which starts at y 84 and is 18 high in the other
            // selected templates. There is no bar below it.
            this.TemplatePick.Height = 102;
            this.TemplatePick.Name = "TemplatePick";
            // 
            // m_btn_bar_3b
            // 
            this.m_btn_bar_3b.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btn_bar_3b.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.m_btn_bar_3b.DesignName = "m_btn_bar_3b";
            this.m_btn_bar_3b.Location = new System.Drawing.Point(5, 102);
            this.m_btn_bar_3b.Name = "m_btn_bar_3b";
            this.m_btn_bar_3b.Size = new System.Drawing.Size(234, 40);
            // 
            // buttonCell5
            // 
            this.buttonCell5.AutoTransparent = true;
            this.buttonCell5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell5.CellSource.ConstantData = "-1";
            this.buttonCell5.DesignName = "buttonCell5";
            this.buttonCell5.ImageAlignment = Resco.Controls.AdvancedList.Alignment.Left;
            this.buttonCell5.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell5.ImageDefault")));
            this.buttonCell5.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell5.ImagePressed")));
            // The three-button template spreads Edit at 5, Send at 90 and Delete at 192, and has
            // no Print button.
            this.buttonCell5.Location = new System.Drawing.Point(90, 102);
            // Named m_btn_Send, as are the Send buttons of the other templates, so all of them
            // reach the same branch.
            this.buttonCell5.Name = "m_btn_Send";
            this.buttonCell5.PressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell5.PressedBorderColor = System.Drawing.Color.Black;
            this.buttonCell5.PressedForeColor = System.Drawing.Color.Black;
            this.buttonCell5.Selectable = true;
            this.buttonCell5.Size = new System.Drawing.Size(46, 41);
            this.buttonCell5.Text = "Enviar";
            this.buttonCell5.TextAlignment = Resco.Controls.AdvancedList.Alignment.Center;
            // 
            // buttonCell6
            // 
            this.buttonCell6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCell6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell6.CellSource.ConstantData = "-1";
            this.buttonCell6.DesignName = "buttonCell6";
            this.buttonCell6.ImageAlignment = Resco.Controls.AdvancedList.Alignment.Left;
            this.buttonCell6.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell6.ImageDefault")));
            this.buttonCell6.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell6.ImagePressed")));
            this.buttonCell6.Location = new System.Drawing.Point(192, 102);
            // Named m_btn_Delete, so a tap here takes the Delete branch.
            this.buttonCell6.Name = "m_btn_Delete";
            this.buttonCell6.PressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell6.PressedBorderColor = System.Drawing.Color.Black;
            this.buttonCell6.PressedForeColor = System.Drawing.Color.Black;
            this.buttonCell6.Selectable = true;
            this.buttonCell6.Size = new System.Drawing.Size(48, 40);
            this.buttonCell6.Text = "Apagar";
            this.buttonCell6.TextAlignment = Resco.Controls.AdvancedList.Alignment.Center;
            // 
            // buttonCell7
            // 
            this.buttonCell7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell7.CellSource.ConstantData = "-1";
            this.buttonCell7.DesignName = "buttonCell7";
            this.buttonCell7.ImageAlignment = Resco.Controls.AdvancedList.Alignment.Left;
            this.buttonCell7.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell7.ImageDefault")));
            this.buttonCell7.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell7.ImagePressed")));
            this.buttonCell7.Location = new System.Drawing.Point(5, 102);
            // Named m_btn_Edit, so a tap here takes the Edit branch.
            this.buttonCell7.Name = "m_btn_Edit";
            this.buttonCell7.PressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
            this.buttonCell7.PressedBorderColor = System.Drawing.Color.Black;
            this.buttonCell7.PressedForeColor = System.Drawing.Color.Black;
            this.buttonCell7.Selectable = true;
            this.buttonCell7.Size = new System.Drawing.Size(46, 40);
            this.buttonCell7.Text = "Editar";
            this.buttonCell7.TextAlignment = Resco.Controls.AdvancedList.Alignment.Center;
            // 
            // textCell27
            // 
            this.textCell27.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell27.CellSource.ColumnName = "NrDoc";
            this.textCell27.DesignName = "textCell27";
            this.textCell27.ForeColor = System.Drawing.Color.Black;
            this.textCell27.FormatString = "NrDoc.      :{0}";
            this.textCell27.Location = new System.Drawing.Point(5, 5);
            this.textCell27.Name = "m_NrDoc";
            this.textCell27.Size = new System.Drawing.Size(171, 16);
            this.textCell27.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // textCell28
            // 
            this.textCell28.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell28.CellSource.ColumnName = "Obs";
            this.textCell28.DesignName = "textCell28";
            this.textCell28.ForeColor = System.Drawing.Color.Black;
            this.textCell28.FormatString = "Obs.           :{0}";
            this.textCell28.Location = new System.Drawing.Point(5, 84);
            this.textCell28.Name = "m_Obs";
            this.textCell28.Size = new System.Drawing.Size(235, 18);
            this.textCell28.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // textCell29
            // 
            this.textCell29.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell29.CellSource.ColumnName = "DtDocum";
            this.textCell29.DesignName = "textCell29";
            this.textCell29.FormatString = "Data Doc.  :{0}";
            this.textCell29.Location = new System.Drawing.Point(5, 20);
            this.textCell29.Name = "m_DtDoc";
            this.textCell29.Size = new System.Drawing.Size(235, 17);
            // 
            // textCell30
            // 
            this.textCell30.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell30.CellSource.ColumnName = "DtLimite";
            this.textCell30.DesignName = "textCell30";
            this.textCell30.FormatString = "Data Venc. :{0}";
            this.textCell30.Location = new System.Drawing.Point(5, 36);
            this.textCell30.Name = "m_DtLim";
            this.textCell30.Size = new System.Drawing.Size(235, 17);
            // 
            // textCell31
            // 
            this.textCell31.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell31.CellSource.ColumnName = "NrArm";
            this.textCell31.DesignName = "textCell31";
            this.textCell31.FormatString = "Arm.:{0}";
            this.textCell31.Location = new System.Drawing.Point(175, 5);
            this.textCell31.Name = "m_Arm";
            this.textCell31.Size = new System.Drawing.Size(65, 16);
            // 
            // textCell32
            // 
            this.textCell32.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell32.CellSource.ColumnName = "TotDoc";
            this.textCell32.DesignName = "textCell32";
            this.textCell32.FormatString = "Total Doc :{0:#,0.00}€";
            this.textCell32.Location = new System.Drawing.Point(5, 68);
            this.textCell32.Name = "m_TotDoc";
            this.textCell32.Size = new System.Drawing.Size(235, 17);
            this.textCell32.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // textCell33
            // 
            this.textCell33.CellSource.ColumnName = "AI_Terc";
            this.textCell33.DesignName = "textCell33";
            this.textCell33.FormatString = "Terceiro       : {0}";
            this.textCell33.Location = new System.Drawing.Point(5, 52);
            this.textCell33.Name = "m_AI_Terc";
            this.textCell33.Size = new System.Drawing.Size(235, 17);
            // 
            // TemplateSelected3Button
            // 
            this.TemplateSelected3Button.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            // The three-button template has the same text cells and bar as the selected template,
            // but its buttons are only Edit, Send and Delete.
            this.TemplateSelected3Button.CellTemplates.Add(this.m_btn_bar_3b);
            this.TemplateSelected3Button.CellTemplates.Add(this.buttonCell5);
            this.TemplateSelected3Button.CellTemplates.Add(this.buttonCell6);
            this.TemplateSelected3Button.CellTemplates.Add(this.buttonCell7);
            this.TemplateSelected3Button.CellTemplates.Add(this.textCell27);
            this.TemplateSelected3Button.CellTemplates.Add(this.textCell28);
            this.TemplateSelected3Button.CellTemplates.Add(this.textCell29);
            this.TemplateSelected3Button.CellTemplates.Add(this.textCell30);
            this.TemplateSelected3Button.CellTemplates.Add(this.textCell31);
            this.TemplateSelected3Button.CellTemplates.Add(this.textCell32);
            this.TemplateSelected3Button.CellTemplates.Add(this.textCell33);
            this.TemplateSelected3Button.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Moccasin, Resco.Controls.AdvancedList.FillDirection.FromCenter);
            // Same 142 height as the selected template: text above y 102 plus the 40-high bar.
            this.TemplateSelected3Button.Height = 142;
            this.TemplateSelected3Button.Name = "TemplateSelected3Button";
            // The list is added to the control only after all templates are built.
            // ResumeLayout(false) then ends the layout suspension without forcing an immediate
            // layout pass.
            this.Controls.Add(this.m_advList);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Templates and cells created in InitComponent. The cells compared by name in
        /// m_advList_ButtonClick are m_btn_Pick, m_btn_Edit, m_btn_Send, m_btn_Delete, m_btn_Print
        /// and m_btn_Sign.
        /// </summary>
        private Resco.Controls.AdvancedList.RowTemplate TemplateNormal;
        private Resco.Controls.AdvancedList.TextCell textCell1;
        private Resco.Controls.AdvancedList.TextCell textCell2;
        private Resco.Controls.AdvancedList.TextCell textCell3;
        private Resco.Controls.AdvancedList.TextCell textCell4;
        private Resco.Controls.AdvancedList.TextCell textCell5;
        private Resco.Controls.AdvancedList.TextCell m_AI_Terc;
        private Resco.Controls.AdvancedList.RowTemplate TemplateSelected;
        private Resco.Controls.AdvancedList.Cell m_btn_bar_sel;
        private Resco.Controls.AdvancedList.ButtonCell m_btn_Send;
        private Resco.Controls.AdvancedList.ButtonCell m_btn_Delete;
        private Resco.Controls.AdvancedList.ButtonCell m_btn_Edit;
        private Resco.Controls.AdvancedList.TextCell textCell6;
        private Resco.Controls.AdvancedList.TextCell textCell7;
        private Resco.Controls.AdvancedList.TextCell textCell8;
        private Resco.Controls.AdvancedList.TextCell textCell9;
        private Resco.Controls.AdvancedList.TextCell textCell10;
        private Resco.Controls.AdvancedList.TextCell textCell12;
        private Resco.Controls.AdvancedList.ButtonCell m_btn_Print;
        private Resco.Controls.AdvancedList.TextCell TextCell11;
        private Resco.Controls.AdvancedList.RowTemplate TemplateSign;
        private Resco.Controls.AdvancedList.Cell m_btn_bar_sign;
        private Resco.Controls.AdvancedList.ButtonCell buttonCell1;
        private Resco.Controls.AdvancedList.ButtonCell buttonCell2;
        private Resco.Controls.AdvancedList.ButtonCell buttonCell3;
        private Resco.Controls.AdvancedList.TextCell textCell14;
        private Resco.Controls.AdvancedList.TextCell textCell15;
        private Resco.Controls.AdvancedList.TextCell textCell16;
        private Resco.Controls.AdvancedList.TextCell textCell17;
        private Resco.Controls.AdvancedList.TextCell textCell18;
        private Resco.Controls.AdvancedList.TextCell textCell20;
        private Resco.Controls.AdvancedList.ButtonCell m_btn_Sign;
        private Resco.Controls.AdvancedList.ButtonCell buttonCell4;
        private Resco.Controls.AdvancedList.TextCell TextCell13;
        private Resco.Controls.AdvancedList.RowTemplate TemplatePick;
        private Resco.Controls.AdvancedList.TextCell textCell19;
        private Resco.Controls.AdvancedList.TextCell textCell21;
        private Resco.Controls.AdvancedList.TextCell textCell22;
        private Resco.Controls.AdvancedList.TextCell textCell23;
        private Resco.Controls.AdvancedList.TextCell textCell24;
        private Resco.Controls.AdvancedList.TextCell textCell25;
        private Resco.Controls.AdvancedList.ButtonCell m_btn_Pick;
        private Resco.Controls.AdvancedList.TextCell TextCell26;
        /// <summary>
        /// The template at index 4, Selected3Btn in TemplateIndex.
        /// </summary>
        private Resco.Controls.AdvancedList.RowTemplate TemplateSelected3Button;
        private Resco.Controls.AdvancedList.Cell m_btn_bar_3b;
        private Resco.Controls.AdvancedList.ButtonCell buttonCell5;
        private Resco.Controls.AdvancedList.ButtonCell buttonCell6;
        private Resco.Controls.AdvancedList.ButtonCell buttonCell7;
        private Resco.Controls.AdvancedList.TextCell textCell27;
        private Resco.Controls.AdvancedList.TextCell textCell28;
        private Resco.Controls.AdvancedList.TextCell textCell29;
        private Resco.Controls.AdvancedList.TextCell textCell30;
        private Resco.Controls.AdvancedList.TextCell textCell31;
        private Resco.Controls.AdvancedList.TextCell textCell32;
        private Resco.Controls.AdvancedList.TextCell textCell33;
    }
}
