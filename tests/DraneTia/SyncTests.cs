extern alias DraneTia007;
using System;
using System.IO;
using System.Reflection;
using DraneTia.Forms;
using QUAVADEX.BD;
using QUAVADEX.BD.TBL;
using QUAVADEX.Conn;
using QUAVADEX.Xml;
using TI_PDA.BD.TBL;
using Xunit;

namespace Enterprise.Tests.DraneTia
{
    /// <summary>
    /// The back-office stand-in started on a free loopback port with a copy of its sample data, and
    /// DraneTia's connection settings pointed at it.
    /// </summary>
    internal sealed class SyncServer : IDisposable
    {
        readonly TaltaNorTests.BackOfficeServer m_bo = new TaltaNorTests.BackOfficeServer(true);
        public string Folder { get { return m_bo.Data; } }

        /// <summary>
        /// The settings are static on Program, so they hold for every Form_Sync and
        /// BackOfficeWorker created while this object lives. The licence set here is the same
        /// string ImportSampleData turns into the device ID.
        /// </summary>
        public SyncServer()
        {
            global::DraneTia.Program.Config.Conn.ServerIP = "127.0.0.1";
            global::DraneTia.Program.Config.Conn.ServerPort = m_bo.Port;
            global::DraneTia.Program.Config.Company.Licenca = "123456";
            // Logs in as Admin against Program.m_Db and writes the result into the non-public
            // static CurrUser through reflection.
            CurrUser.SetValue(null, new QUAVADEX.Security.UsrLogIn(global::DraneTia.Program.m_Db).Login("Admin", "admin"));
        }

        /// <summary> Program.CurrUser (internal): the user whose access the imports read </summary>
        static readonly FieldInfo CurrUser = typeof(global::DraneTia.Program).GetField("CurrUser", BindingFlags.Static | BindingFlags.NonPublic);

        /// <summary>
        /// The sample data brought in as on a licensed device: the device configuration (GetMobileDevCfgs, read as
        /// Form_Sync.DeveiceRegister reads it once the licence registration, refused here, has passed) and every table after it.
        /// </summary>
        public void ImportSampleData(Form_Sync sync)
        {
            // InitServer supplies the connection that Form_Sync would use. The configuration
            // request is sent by hand on it, replacing the step Form_Sync.DeveiceRegister runs
            // only after a successful licence registration.
            var http = sync.InitServer();
            // The register object comes from the assembly behind the DraneTia007 alias. Its DevID
            // is derived from the same licence string the constructor stored in
            // Config.Company.Licenca.
            var reg = new DraneTia007::QUAVADEX.Xml.XmlDeviceRegister { DevID = TI_PDA.Util.Device.GetIUD("123456") };
            Assert.True(http.Connect(), http.GetLastError());
            // The reply is the device configuration XML. ParseXMLCfg must return 0 for the
            // document types to reach the database.
            string res = http.SendAndReceive(XmlServices.Cmd(TI_PDA.Xml.CmdRequest.SalesGetMobileDevCfgs), reg.GetXML().ToString(), false);
            Assert.Equal(0, reg.ParseXMLCfg(new System.Text.StringBuilder(res)));
            // The filter skips Tabela.TpDoc. The first test still finds type 4097 named Fatura,
            // while the licence-refusal test shows TBL_TpDoc staying empty without this
            // configuration, so document types come in through ParseXMLCfg. Any non-zero result
            // fails with the collected sync messages.
            Assert.True(0 == sync.ImportTabelas(http, t => t != Form_Sync.Tabela.TpDoc), sync.AutoSyncMsg.ToString());
        }

        public string Data(string table)
        {
            string f = Path.Combine(Folder, table + ".xml");
            return File.Exists(f) ? File.ReadAllText(f) : "";
        }

        public void Dispose()
        {
            // Clears the logged-in user before stopping the server, so a later test in the
            // collection does not start with Admin already set.
            CurrUser.SetValue(null, null);
            m_bo.Dispose();
        }
    }

    /// <summary>
    /// DraneTia's sync jobs through Form_Sync and BackOfficeWorker against the back-office stand-in, beginning behind the
    /// licence registration, which the stand-in refuses (one test shows the refusal).
    /// </summary>
    [Collection("DraneTia")]
    public class SyncTests
    {
        /// <summary>
        /// Local numeric codes of the invoice series and the receipt type. The back office names
        /// them V001 and B001, as the docID checks below show. TBL_TpDoc gives 4097 the name
        /// Fatura, and the receipt test names 2049 Recibos.
        /// </summary>
        const long V001 = 4097, B001 = 2049;

        /// <summary> Silent, with the messages kept in AutoSyncMsg instead of shown </summary>
        static Form_Sync NewSync()
        {
            // FlagAutoExport is set on every Form_Sync the tests use.
            return new Form_Sync(true, null) { FlagAutoExport = true };
        }

        static long Count(BD_Base db, string table)
        {
            // The table name is concatenated into the SQL, and every caller passes a literal. The
            // int count is widened to long.
            return db.ExecuteScalar<int>("SELECT COUNT(*) FROM " + table);
        }

        /// <summary> Invoice V001/1 of 2 x A1 to a local customer; its AI_Doc </summary>
        static long NewInvoice(BD_Base db)
        {
            // Provides the customer's AI_Terc for the header.
            long aiTerc = DraneTiaTests.MasterData(db, "Padaria São João");
            using (DocHdr hdr = new DocHdr(db))
            {
                // The header must be loaded on its primary key before Create and Insert. Insert
                // returns the stored record, or null with the reason in ErrMsg.
                hdr.Load(DocBase.TIndex.TBLDocHdr_PK_AI_Doc);
                TBLDocHdr.Record h = hdr.Create();
                h.AI_Terc = aiTerc;
                h.TpDoc = V001;
                h.NrArm = 1;
                // Dates are stored as yyyymmdd integers.
                h.DtDocum = 20261213;
                h.NrDoc = 1;
                Assert.True((h = hdr.Insert()) != null, hdr.ErrMsg);
                using (DocLan lan = new DocLan(db, hdr, h, hdr.TercRecord))
                {
                    // The start and end keys are both this AI_Doc, so the line set covers only
                    // this document's lines.
                    lan.Load(DocBase.TIndex.TBLDocLan_IX_AI_Doc, new object[] { h.AI_Doc }, new object[] { h.AI_Doc });
                    TBLDocLan.Record l = lan.Create("A1");
                    l.Qtd = 2;
                    // Fills the line's price from the valid price for the article. Without this
                    // call the line would be inserted unpriced.
                    lan.GetPrecoValido(l);
                    Assert.NotNull(lan.Insert(true));
                }
                // Totals are recomputed only after the line is inserted, and Update stores them.
                // The send test expects 6.15 as the resulting total. The returned AI_Doc is how
                // the tests find the header in TBL_DocFch.
                h = hdr.CalcTotal();
                Assert.NotNull(hdr.Update());
                return h.AI_Doc;
            }
        }

        [Fact]
        public void SampleDataImportedBehindTheLicenceCheckFillsEveryTable()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (SyncServer bo = new SyncServer())
            using (Form_Sync sync = NewSync())
            {
                global::DraneTia.Program.Config.ListCli.NrList2Sync = "1";
                global::DraneTia.Program.Config.CC.PrefConta = "211";
                // The two config values above are set before the import runs.
                bo.ImportSampleData(sync);

                BD_Base db = env.Db;
                // Document type 4097 arrives through the device configuration, not through
                // ImportTabelas, which skips TpDoc.
                Assert.Equal("Fatura", db.ExecuteScalar<string>("SELECT Design FROM TBL_TpDoc WHERE TpDoc=4097"));
                Assert.Equal(3, Count(db, "TBL_Art"));
                Assert.Equal("Água mineral 1,5L", db.ExecuteScalar<string>("SELECT Design FROM TBL_Art WHERE CodArt='A001'"));
                Assert.Equal(2, Count(db, "TBL_Terc"));
                // Each table name is passed as the assertion message, so a failure names the empty
                // table.
                foreach (string t in new[] { "TBL_ArtGroup", "ListCli", "ListTablCli", "TBL_CPag", "TBL_MPag", "TBL_MExp", "TBL_MatDscnt", "TBL_Negociacoes",
                    "TBL_CtaLan", "TBL_CDU", "TBL_EnumDiversos", "TBL_TipoSituacao", "TBL_FormulaMovimentacaoArtigo", "TBL_RemoteQry" })
                    Assert.True(Count(db, t) > 0, t);
                // The sample has a single remote query, with a {0} placeholder. The online query
                // test runs it with an argument.
                Assert.Equal("SELECT ID, qty FROM Stock WHERE ID={0}", db.ExecuteScalar<string>("SELECT Qry FROM TBL_RemoteQry"));
            }
        }

        [Fact]
        public void SampleDataTakesAnInvoiceOfTwoLinesAndAManualReceiptSettlingIt()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (SyncServer bo = new SyncServer())
            using (MsgBoxCloser boxes = new MsgBoxCloser { Answer = System.Windows.Forms.DialogResult.Yes })
            {
                // This Form_Sync is disposed before the document form opens.
                using (Form_Sync sync = NewSync())
                    bo.ImportSampleData(sync);
                long aiTerc = env.Db.ExecuteScalar<long>("SELECT AI_Terc FROM TBL_Terc WHERE NrCli=1");
                using (Form_DocLan frm = new Form_DocLan(V001, 0, 0, aiTerc))
                {
                    // Each pair is an article code and a quantity. Typing the code moves focus to
                    // c_qtd, and typing the quantity moves it to c_End.
                    foreach (string[] l in new[] { new[] { "A001", "2" }, new[] { "B001", "3" } })
                    {
                        DraneTiaJobsTests.NewLine(frm);
                        DraneTiaJobsTests.TypeCell(frm, "c_codart", l[0], "c_qtd");
                        DraneTiaJobsTests.TypeCell(frm, "c_qtd", l[1], "c_End");
                    }
                    // After Close, the invoice's current-account entry exists in TBL_CtaLan.
                    frm.Close();
                }
                const string fat = "SELECT {0} FROM TBL_CtaLan WHERE TpDocPoc=1025 AND NrDoc=1";
                // 2 x 1.35 (the customer's negotiated price) + 23% and 3 x 0.95 + 6%, each line with its notice of negative stock
                Assert.Equal(2, boxes.Texts.Count);
                // 2 × 1.35 = 2.70, plus 23% = 3.321. 3 × 0.95 = 2.85, plus 6% = 3.021. The sum
                // 3.321 + 3.021 gives 6.342.
                Assert.Equal(6.342m, env.Db.ExecuteScalar<decimal>(string.Format(fat, "SaldoDoc")));

                // a new receipt of the customer: the invoice picked among its open documents
                boxes.OnDialog = f =>
                {
                    // OnDialog is assigned before the list opens, so it runs when InsertLan brings
                    // up the receipt dialog.
                    DraneTiaJobsTests.Bottom(f, "iLeft");
                    Resco.Controls.SmartGrid.SmartGrid sg = DraneTiaTests.Field<Resco.Controls.SmartGrid.SmartGrid>(f, "m_sg");
                    int row = 0;
                    while ((string)sg.Rows[row][(int)Form_DocCCLan.EColIndex.TpDocPoc] != DocumPoc.Decode(1025, 1)) row++;
                    // Calls the private click handler on the DocSaldado cell of that row, which
                    // marks the invoice as settled by this receipt.
                    DraneTiaTests.Call(f, "m_sg_CellClick", sg, new Resco.Controls.SmartGrid.CellEventArgs(sg.Cells[row, (int)Form_DocCCLan.EColIndex.DocSaldado]));
                    DraneTiaJobsTests.Bottom(f, "iLeft");
                };
                using (Form_DocCC_List list = new Form_DocCC_List(QUAVADEX.Forms.Form_Base.Ctx.None, aiTerc, B001, "Recibos", false))
                {
                    list.Show();
                    DraneTiaTests.Call(list, "InsertLan");
                    list.Close();
                }
                // Settling clears the outstanding balance and sets DocSaldado on the invoice's
                // account entry.
                Assert.Equal(0m, env.Db.ExecuteScalar<decimal>(string.Format(fat, "SaldoDoc")));
                Assert.Equal((short)1, env.Db.ExecuteScalar<short>(string.Format(fat, "DocSaldado")));
            }
        }

        [Fact]
        public void InvoiceSentIsFoundInTheBackOfficeAndKeptAsSent()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (SyncServer bo = new SyncServer())
            using (Form_Sync sync = NewSync())
            {
                long ai = NewInvoice(env.Db);
                // Sends invoices of series V001. A result of 0 means success; otherwise the
                // collected messages are shown.
                Assert.True(0 == sync.SendAllDocumentos(V001, false, 1, 1, false), sync.AutoSyncMsg.ToString());

                Assert.Contains("docID=\"V001\"", bo.Data("DocFch"));
                Assert.Contains("<Tot.Doc>6.15</Tot.Doc>", bo.Data("DocFch"));
                Assert.Contains("<Ter.Nome>Padaria São João</Ter.Nome>", bo.Data("DocFch"));
                // The sent invoice stays in the local table with Deleted set to 1.
                Assert.Equal((short)1, env.Db.ExecuteScalar<short>("SELECT Deleted FROM TBL_DocFch WHERE AI_Doc=" + ai));
                // nothing left to send
                Assert.Equal(-1, sync.SendAllDocumentos(V001, false, 1, 1, false));
                Assert.Contains("Não existem documentos por enviar.", sync.AutoSyncMsg.ToString());
            }
        }

        [Fact]
        public void ExportOfAllReceiptsSendsEachAndMarksItSent()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (SyncServer bo = new SyncServer())
            using (Form_Sync sync = NewSync())
            {
                BD_Base db = env.Db;
                global::DraneTia.Program.Config.CC.PrefConta = "211";
                // The receipt type must exist in TBL_TpDocPoc before an entry of that type is
                // created.
                using (DocTpDocPoc poc = new DocTpDocPoc(db))
                {
                    poc.Load(DocBase.TIndex.TBLTpDocPoc_PK_TpDocPoc);
                    TBLTpDocPoc.Record p = poc.Create();
                    p.TpDocPoc = B001;
                    p.Design = "Recibos";
                    Assert.NotNull(poc.Insert());
                }
                long aiTerc;
                using (DocTerc terc = new DocTerc(db))
                {
                    terc.Load(DocBase.TIndex.TBLTerc_PK_AI_Terc);
                    TBLTerc.Record r = terc.Create();
                    r.Nome = "Cliente";
                    r.NrCli = 7;
                    // Insert(true) returns the stored record, whose AI_Terc is then known.
                    Assert.NotNull(r = terc.Insert(true));
                    aiTerc = r.AI_Terc;
                }
                using (DocCtaLan cc = new DocCtaLan(db, DocCtaLan.Contex.User))
                {
                    cc.Load(DocBase.TIndex.TBLCtaLan_PK_AI_CtLan);
                    TBLCtaLan.Record r = cc.Create();
                    r.TpDocPoc = B001;
                    // GenerateNrDoc gives the first number of the type here, so the back office
                    // shows the receipt as B001/1.
                    r.NrDoc = cc.GenerateNrDoc(B001);
                    r.AI_Terc = aiTerc;
                    r.DtLct = 20261213;
                    r.DtLimite = 20261213;
                    r.ValLct = 10m;
                    r.SaldoDoc = 10m;
                    r.Obs = "";
                    r.Ref = "";
                    Assert.NotNull(cc.Insert());
                }

                // Sends receipts of type B001 with the last two arguments 0 and long.MaxValue.
                Assert.True(0 == sync.SendAllFacturas(B001, true, 0, long.MaxValue), sync.AutoSyncMsg.ToString());
                Assert.Contains("docID=\"B001/1\"", bo.Data("CtaLan"));
                // The local entry stays, with DocEnviado set to 1.
                Assert.Equal((short)1, db.ExecuteScalar<short>("SELECT DocEnviado FROM TBL_CtaLan WHERE TpDocPoc=2049"));
            }
        }

        [Fact]
        public void CodeATOfTheDocumentIsKeptOnIt()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (SyncServer bo = new SyncServer())
            using (Form_Sync sync = NewSync())
            {
                long ai = NewInvoice(env.Db);
                // Asks the back office for the code of this invoice. The answer is stored in
                // CodGuiaTransp.
                Assert.True(0 == sync.GetCodAT(V001, ai), sync.AutoSyncMsg.ToString());
                Assert.Equal("AT-000123", env.Db.ExecuteScalar<string>("SELECT CodGuiaTransp FROM TBL_DocFch WHERE AI_Doc=" + ai));
            }
        }

        [Fact]
        public void LastSignatureAndConsolidationOfTheSeriesComeFromTheBackOffice()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (SyncServer bo = new SyncServer())
            using (Form_Sync sync = NewSync())
            {
                BD_Base db = env.Db;
                long ai = NewInvoice(db);
                // Each call gets its own connection from InitServer. ImportSign sets the series'
                // LastNrDoc to 10.
                Assert.True(0 == sync.ImportSign(sync.InitServer(), "V001"), sync.AutoSyncMsg.ToString());
                Assert.Equal(10L, db.ExecuteScalar<long>("SELECT LastNrDoc FROM TBL_TpDoc WHERE TpDoc=4097"));

                // the back office holds V001/1 with this signature: the local copy becomes sent
                db.ExecNonQuery("UPDATE TBL_DocFch SET Signature='QXNzaW5hdHVyYQ==' WHERE AI_Doc=" + ai);
                // With the signature now matching, consolidation marks the local invoice as sent.
                // It also sets LastNrDoc from 10 to 1.
                Assert.True(0 == sync.ImportConsolidacaoSerieDoc(sync.InitServer(), "V001"), sync.AutoSyncMsg.ToString());
                Assert.Equal((short)1, db.ExecuteScalar<short>("SELECT Deleted FROM TBL_DocFch WHERE AI_Doc=" + ai));
                Assert.Equal(1L, db.ExecuteScalar<long>("SELECT LastNrDoc FROM TBL_TpDoc WHERE TpDoc=4097"));
            }
        }

        [Fact]
        public void StockOfTheOfflineWarehouseIsKeptOnTheArticles()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (SyncServer bo = new SyncServer())
            using (Form_Sync sync = NewSync())
            {
                // Articles are imported first, so TBL_Art holds the B001 row whose QtdOffline the
                // stock import fills.
                Assert.True(0 == sync.ImportTabela(sync.InitServer(), Form_Sync.Tabela.Art), sync.AutoSyncMsg.ToString());
                // Selects warehouse 2 as the offline warehouse before its stock is requested.
                global::DraneTia.Program.Config.Company.NrArmOffline = 2;
                Assert.True(0 == sync.ImportStockOffline(sync.InitServer()), sync.AutoSyncMsg.ToString());
                Assert.Equal(300m, env.Db.ExecuteScalar<decimal>("SELECT QtdOffline FROM TBL_Art WHERE CodArt='B001'"));
            }
        }

        [Fact]
        public void ConnectionTestPassesAndRegisterDeviceShowsTheLicenceRefusal()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (SyncServer bo = new SyncServer())
            using (MsgBoxCloser boxes = new MsgBoxCloser())
            using (Form_Config frm = new Form_Config())
            {
                frm.Show();
                // The private button handlers are called directly with null sender and arguments.
                // Their messages are collected in call order.
                DraneTiaTests.Call(frm, "m_BtnTestConn_Clicked", null, null);
                DraneTiaTests.Call(frm, "m_RegDevice_Clicked", null, null);
                frm.Close();
                Assert.Equal(new[] { "Conexão OK", "Licença não registada no servidor" }, boxes.Texts);
                // the device's configuration (document types) is not read
                Assert.Equal(0, Count(env.Db, "TBL_TpDoc"));
            }
        }

        [Fact]
        public void ServerThatRefusesTheLoginGivesTheAuthenticationError()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (SyncServer bo = new SyncServer())
            using (Form_Sync sync = NewSync())
            {
                File.WriteAllText(Path.Combine(bo.Folder, "Users.xml"), "<root><user name=\"PDA999\"/></root>");
                // Any sync call fails at authentication. The version request returns -1 and leaves
                // the reason at the start of AutoSyncMsg.
                Assert.Equal(-1L, sync.GetVersaoBelsaVia());
                Assert.StartsWith("Não foi possível efetuar a autenticação.", sync.AutoSyncMsg.ToString());
            }
        }

        [Fact]
        public void RecordWithAnEmptyFieldIsImportedWithTheNextOne()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (SyncServer bo = new SyncServer())
            using (Form_Sync sync = NewSync())
            {
                // A field without description
                File.WriteAllText(Path.Combine(bo.Folder, "CDU.xml"), "<root>" +
                    "<rec Tp=\"1\" Nr=\"1\" cdu=\"1\" AI=\"1\" Obrig=\"N\" TpDados=\"0\" Tabela=\"0\"/>" +
                    "<rec Tp=\"1\" Nr=\"1\" cdu=\"2\" AI=\"2\" Obrig=\"N\" TpDados=\"0\" Tabela=\"0\">Observação</rec></root>");
                // The record with no content must not swallow the next one: both rows are stored,
                // and row 2 keeps its own description.
                Assert.True(0 == sync.ImportTabela(sync.InitServer(), Form_Sync.Tabela.CDU), sync.AutoSyncMsg.ToString());
                Assert.Equal(2, Count(env.Db, "TBL_CDU"));
                Assert.Equal("Observação", env.Db.ExecuteScalar<string>("SELECT Descricao FROM TBL_CDU WHERE NrCampo=2"));

                // A discount without article type
                File.WriteAllText(Path.Combine(bo.Folder, "MatDscnt.xml"), "<root>" +
                    "<rec TpCli=\"1\" TpArt=\"\" Prct=\"5\" Val=\"0\"/><rec TpCli=\"1\" TpArt=\"2\" Prct=\"7.5\" Val=\"0\"/></root>");
                // The empty TpArt does not stop the import, and the second row keeps its 7.5.
                Assert.True(0 == sync.ImportTabela(sync.InitServer(), Form_Sync.Tabela.MatDscnt), sync.AutoSyncMsg.ToString());
                Assert.Equal(2, Count(env.Db, "TBL_MatDscnt"));
                Assert.Equal(7.5m, env.Db.ExecuteScalar<decimal>("SELECT Prct FROM TBL_MatDscnt WHERE TpArt=2"));

                // A payment method without description leaves the next one its own
                File.WriteAllText(Path.Combine(bo.Folder, "MPag.xml"), "<root><TAB>" +
                    "<rec cod=\"1\" TpCodCC=\"0\"></rec><rec cod=\"2\" TpCodCC=\"0\">Multibanco</rec></TAB></root>");
                // The records are wrapped in a TAB element here. The first record has no text.
                Assert.True(0 == sync.ImportTabela(sync.InitServer(), Form_Sync.Tabela.MPag), sync.AutoSyncMsg.ToString());
                Assert.Equal(2, Count(env.Db, "TBL_MPag"));
                Assert.Equal("", env.Db.ExecuteScalar<string>("SELECT Design FROM TBL_MPag WHERE MPag=1"));
                Assert.Equal("Multibanco", env.Db.ExecuteScalar<string>("SELECT Design FROM TBL_MPag WHERE MPag=2"));

                // An empty root with an error code is the server's refusal, not a table without fields
                File.WriteAllText(Path.Combine(bo.Folder, "CDU.xml"), "<root rc=\"-1\"/>");
                // The same table file now carries only rc="-1", and the import must report a
                // failure instead of emptying the table.
                Assert.NotEqual(0, sync.ImportTabela(sync.InitServer(), Form_Sync.Tabela.CDU));
            }
        }

        [Fact]
        public void OnlineQueryShowsTheBackOfficeRows()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (SyncServer bo = new SyncServer())
            {
                // Only the remote query table is imported. The form reads its queries from the
                // local database.
                using (Form_Sync sync = NewSync())
                    Assert.True(0 == sync.ImportTabela(sync.InitServer(), Form_Sync.Tabela.RemoteQry), sync.AutoSyncMsg.ToString());
                using (Form_RemoteQry frm = new Form_RemoteQry())
                {
                    frm.Show();
                    // The form's controls and handlers are private, so they are reached through
                    // reflection with these flags.
                    BindingFlags bf = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
                    var combo = (Resco.Controls.DetailView.ItemComboBox)typeof(Form_RemoteQry).GetField("m_dvRQry_iCboxQryLabelID", bf).GetValue(frm);
                    combo.SelectedIndex = 0; // the user picks the query: its argument box appears
                    // The change handler is invoked explicitly after the index is set, with the
                    // combo as sender.
                    typeof(Form_RemoteQry).GetMethod("m_dvRQry_iCboxQryLabelID_Changed", bf).Invoke(frm, new object[] { combo, null });
                    var dv = (Resco.Controls.DetailView.DetailView)typeof(Form_RemoteQry).GetField("m_dvRQry", bf).GetValue(frm);
                    // Item 2 of the detail view is the argument box that the selected query shows.
                    dv.Items[2].Text = "3";
                    var bar = typeof(QUAVADEX.Forms.Form_Base).GetField("m_tBarWinMenuBottom", bf).GetValue(frm);
                    bar.GetType().GetProperty("SelectedIndex").SetValue(bar, 2, null); // TBarBottom.iRight: Executar
                    // Index 2 of the bottom toolbar is then entered, which runs the query on the
                    // back office.
                    typeof(Form_RemoteQry).GetMethod("m_tBarWinMenuBottom_ItemEntered", bf).Invoke(frm, new object[] { bar, EventArgs.Empty });
                    var grid = (Resco.Controls.SmartGrid.SmartGrid)typeof(Form_RemoteQry).GetField("m_sgridRqryResult", bf).GetValue(frm);
                    Assert.Equal(1, grid.Rows.Count);
                    // With argument 3, the back office returns one row, and its qty is 300.
                    Assert.Equal("300", grid.Rows[0]["qty"]);
                    frm.Close();
                }
            }
        }

        [Fact]
        public void ScheduledSyncImportsTheConfiguredTablesAndExportsAutoExportDocumentsIntoTheLog()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (SyncServer bo = new SyncServer())
            {
                long ai = NewInvoice(env.Db);
                // Overwrites the flags of type 4097 with bit 11 alone (1 << 11 = 2048). The worker
                // is then expected to export this invoice.
                env.Db.ExecNonQuery("UPDATE TBL_TpDoc SET Flags=" + (1 << 11) + " WHERE TpDoc=4097");
                global::DraneTia.Program.Config.Doc.AutoImpTerc = true;
                // The worker is run as if a user had logged in. The log file is deleted so the
                // assertions read only this run's entries.
                global::DraneTia.Program.LoginOK = true;
                File.Delete(BackOfficeWorker.LOG_FILE);

                // UpdateData runs synchronously here. The one-hour interval given to
                // BackOfficeThread is not reached within the test.
                new BackOfficeWorker(new BackOfficeThread(TimeSpan.FromHours(1))).UpdateData();

                // Three customers: the sample import alone gives two in the first test, and the
                // customer from NewInvoice makes three.
                Assert.Equal(3, Count(env.Db, "TBL_Terc"));
                // The invoice was exported and is kept as sent.
                Assert.Equal((short)1, env.Db.ExecuteScalar<short>("SELECT Deleted FROM TBL_DocFch WHERE AI_Doc=" + ai));
                string log = File.ReadAllText(BackOfficeWorker.LOG_FILE);
                // The log holds both the export count and the table import result of this run.
                Assert.Contains("1 documento(s) exportado(s).", log);
                Assert.Contains("Tabelas importadas.", log);
            }
        }
    }
}
