/*
 * Runs DraneTia's customers, documents, stock, current accounts, users and screens against a fresh
 * DraneTiaEnv database for each test, and the shared "DraneTia" collection runs them one at a
 * time. MasterData, Invoice and NewEntry build the records the tests need through the program's
 * own Doc* classes, as its screens would. Field and Call reach into private fields and methods of
 * screens and controls by reflection, so a test can type into a control or start an action the way
 * a user would. Results are then checked against the rows in the database or against the program's
 * static state.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using DraneTia.Ctrl;
using DraneTia.Forms;
using QUAVADEX.BD;
using QUAVADEX.BD.TBL;
using QUAVADEX.Forms;
using QUAVADEX.Security;
using TI_PDA.BD.TBL;
using Xunit;

namespace Enterprise.Tests.DraneTia
{
    /// <summary>
    /// DraneTia's local jobs through its own classes and screens (Xvfb), each on a database of its own.
    /// </summary>
    [Collection("DraneTia")]
    public class DraneTiaTests
    {
        /// <summary>
        /// Reads an instance field, public or not, by name; only fields of the runtime type are
        /// searched, so a private field declared on a base class is not found, and a wrong name
        /// makes GetField return null and GetValue throw NullReferenceException.
        /// </summary>
        internal static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>
        /// Invokes an instance method by name and discards its result; an overloaded name makes
        /// GetMethod throw AmbiguousMatchException, and an exception from the method arrives
        /// wrapped in TargetInvocationException.
        /// </summary>
        internal static void Call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        [Fact]
        public void WrongPasswordIsRefusedAtLoginAndTheFirstAccountEnters()
        {
            // The environment makes no database here, so Form_Inicial.InitApp has to set one up at
            // the folder the environment put in the registry; the lines after it already use
            // Program.m_Db.
            using (DraneTiaEnv env = new DraneTiaEnv(false))
            using (Form_Inicial frm = new Form_Inicial(IntPtr.Zero))
            {
                Assert.True(frm.InitApp(), frm.ErrMsg);
                // The administrator row exists only once InitApp has made the tables, and
                // SetAdminPassword asserts that exactly one row was updated.
                DraneTiaEnv.SetAdminPassword(global::DraneTia.Program.m_Db);
                // A refused login must leave Program.LoginOK false and report this exact message.
                Assert.False(frm.Login("Admin", "errada"));
                Assert.Equal("Palavra passe errada.", frm.ErrMsg);
                Assert.False(global::DraneTia.Program.LoginOK);

                Assert.True(frm.Login("Admin", "admin"), frm.ErrMsg);
                Assert.True(global::DraneTia.Program.LoginOK);
                frm.Close();
                // The environment's own Db is null here, so its Dispose only clears Program.m_Db;
                // the database InitApp opened is disposed here.
                global::DraneTia.Program.m_Db.Dispose();
            }
        }

        [Fact]
        public void StartMenuOpensEachRootScreen()
        {
            // Given the start form to keep, the closer closes every other visible modal form and
            // records its type name.
            using (DraneTiaEnv env = new DraneTiaEnv(false))
            using (Form_Inicial frm = new Form_Inicial(IntPtr.Zero))
            using (MsgBoxCloser closer = new MsgBoxCloser(frm))
            {
                // Login on the next line already uses Program.m_Db, so showing the start form is
                // expected to set up the database.
                frm.Show();
                DraneTiaEnv.SetAdminPassword(global::DraneTia.Program.m_Db);
                Assert.True(frm.Login("Admin", "admin"), frm.ErrMsg);
                string[] items = { "AddClient", "AssociarCli", "Orcamento", "PreVenda", "download", "SC", "PrintDoc", "PrintCC", "PrintArt", "PrintTerc",
                    "MPag", "CPag", "MExp", "TipoSituacao", "ArtGroup", "FormulaMovArtigo", "CDU", "EDiv",
                    "Config", "BD", "TpDoc", "TpDocPoc", "Consolidacao", "RemoteQry", "LogBackOffice", "Users", "Aparelho" };
                // Each OpenMenuItem is expected to open one modal screen, which the closer's timer
                // closes, so the loop does not block.
                foreach (string item in items)
                    frm.OpenMenuItem(item);
                // 10 + 8 + 9 = 27 items, so exactly 27 closed forms are expected in total; an item
                // that opened no modal form, or two, changes the count.
                Assert.Equal(items.Length, closer.Closed.Count);
                Assert.Contains("Form_Config", closer.Closed);
                // The tree screen must be among the ones opened, though the assertion does not say
                // which item opens it.
                Assert.Contains("Form_InfoTBL_Tree", closer.Closed);
                frm.Close();
                global::DraneTia.Program.m_Db.Dispose();
            }
        }

        [Fact]
        public void CustomerCreatedOnTheCardIsFoundBySearch()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            {
                using (Form_Terceiros_Edit card = new Form_Terceiros_Edit())
                {
                    // Context New opens the card for a customer not yet stored.
                    card.Context = Form_Base.Ctx.New;
                    card.Show();
                    CtrlFichaCli ficha = Field<CtrlFichaCli>(card, "m_CtrlFichaCli");
                    // The name is typed into the card's private detail item, and Gravar is
                    // expected to store the customer from it.
                    Field<Resco.Controls.DetailView.ItemTextBox>(ficha, "m_iName").Text = "Padaria Central";
                    Assert.True(ficha.Gravar());
                    card.Close();
                }

                using (Form_Terceiros list = new Form_Terceiros(Form_Base.Ctx.Pick))
                {
                    list.Show();
                    CtrlListCli ctrl = Field<CtrlListCli>(list, "m_CtrlListCli");
                    // The filter holds only part of the name, so the search must match inside the
                    // name and not just equal it.
                    Field<Control>(ctrl, "m_TbFilter").Text = "Central";
                    Call(ctrl, "Search");
                    Resco.Controls.AdvancedList.AdvancedList advList = Field<Resco.Controls.AdvancedList.AdvancedList>(ctrl, "m_advList");
                    // Exactly one row: the new customer is the only one in this database.
                    Assert.Single(advList.DataRows);
                    Assert.Equal("Padaria Central", advList.DataRows[0]["Nome"]);
                    list.Close();
                }
            }
        }

        [Fact]
        public void NewCardOpenedAfterACustomerSavesANewCustomerWithoutHisData()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            {
                // MasterData stores one customer, named "Cliente"; the update below gives it, the
                // only row then, an address.
                long aiTerc = MasterData(env.Db);
                env.Db.ExecNonQuery("UPDATE TBL_Terc SET Morada='Rua Direita 1';");
                using (Form_Terceiros_Edit card = new Form_Terceiros_Edit())
                {
                    card.Show();
                    CtrlFichaCli ficha = Field<CtrlFichaCli>(card, "m_CtrlFichaCli");
                    // The stored customer is loaded for editing first; the LoadData with no
                    // arguments after it is expected to reset the card, and the next assertion
                    // checks that the name comes back empty.
                    ficha.LoadData(aiTerc, Form_Base.Ctx.Edit);
                    ficha.LoadData();
                    Assert.Equal("", Field<Resco.Controls.DetailView.ItemTextBox>(ficha, "m_iName").Text);
                    Field<Resco.Controls.DetailView.ItemTextBox>(ficha, "m_iName").Text = "Padaria Central";
                    Assert.True(ficha.Gravar());
                    card.Close();
                }
                // Saving must add a second customer (1 + 1 = 2) rather than overwrite the first:
                // only the first row has the address, and it keeps its name.
                Assert.Equal(2, env.Db.ExecuteScalar<int>("SELECT COUNT(*) FROM TBL_Terc"));
                Assert.Equal(1, env.Db.ExecuteScalar<int>("SELECT COUNT(*) FROM TBL_Terc WHERE Morada='Rua Direita 1'"));
                Assert.Equal("Cliente", env.Db.ExecuteScalar<string>("SELECT Nome FROM TBL_Terc WHERE AI_Terc=" + aiTerc));
            }
        }

        /// <summary>
        /// The document type number MasterData and Invoice use; the import test queries it by the
        /// same number.
        /// </summary>
        internal const long V001 = 4097;

        /// <summary> Invoice type V001, a customer and articles A1 (2.50) and B2 (10.00), 100 in stock, 23% VAT </summary>
        internal static long MasterData(BD_Base db, string nome = "Cliente")
        {
            // Each Doc* object loads an index before Create and Insert, as every helper here does.
            using (DocTpDoc tp = new DocTpDoc(db))
            {
                tp.Load(DocBase.TIndex.TBLTpDoc_PK_TpDoc);
                TBLTpDoc.Record r = tp.Create();
                r.TpDoc = V001;
                r.Design = "Fatura";
                Assert.NotNull(tp.Insert());
            }
            long aiTerc;
            using (DocTerc terc = new DocTerc(db))
            {
                terc.Load(DocBase.TIndex.TBLTerc_PK_AI_Terc);
                TBLTerc.Record r = terc.Create();
                r.Nome = nome;
                // Insert(true) returns the stored record, and its AI_Terc becomes the customer key
                // the tests pass on.
                Assert.NotNull(r = terc.Insert(true));
                aiTerc = r.AI_Terc;
            }
            using (DocArt art = new DocArt(db))
            {
                art.Load(DocBase.TIndex.TBLArt_PK_AI_Art);
                foreach (var a in new[] { new { Cod = "A1", Prc = 2.50m }, new { Cod = "B2", Prc = 10m } })
                {
                    TBLArt.Record r = art.Create();
                    r.CodArt = a.Cod;
                    r.Design = "Artigo " + a.Cod;
                    r.Preco0 = a.Prc;
                    r.TxIVA = 23;
                    // Each article starts with 100 in stock; the stock tests compare against this
                    // number.
                    r.Qtd = 100;
                    r.QtdLog = 0;
                    Assert.NotNull(art.Insert(true));
                }
            }
            return aiTerc;
        }

        /// <summary> An invoice of 4 x A1 and 1 x B2, as the document screen saves it </summary>
        internal static TBLDocHdr.Record Invoice(BD_Base db, DocHdr hdr, long aiTerc)
        {
            // The header's NrDoc comes from GenerateNrDoc for the type, and h is replaced by the
            // record Insert returns, so h.AI_Doc is the stored key.
            hdr.Load(DocBase.TIndex.TBLDocHdr_PK_AI_Doc);
            TBLDocHdr.Record h = hdr.Create();
            h.AI_Terc = aiTerc;
            h.TpDoc = V001;
            h.NrArm = 1;
            h.DtDocum = 20261213;
            h.NrDoc = hdr.GenerateNrDoc(V001);
            Assert.NotNull(h = hdr.Insert());
            // The line object is bound to the header object, its record and its customer; loading
            // from h.AI_Doc to h.AI_Doc limits it to this document's lines.
            using (DocLan lan = new DocLan(db, hdr, h, hdr.TercRecord))
            {
                lan.Load(DocBase.TIndex.TBLDocLan_IX_AI_Doc, new object[] { h.AI_Doc }, new object[] { h.AI_Doc });
                // Lines are created from an article code, and GetPrecoValido is expected to fill
                // in the price (2.50 for A1, 10.00 for B2).
                TBLDocLan.Record l = lan.Create("A1");
                l.Qtd = 4;
                lan.GetPrecoValido(l);
                Assert.NotNull(lan.Insert(true));
                l = lan.Create("B2");
                l.Qtd = 1;
                lan.GetPrecoValido(l);
                Assert.NotNull(lan.Insert(true));
            }
            // CalcTotal recomputes the header from its lines, and Update writes those totals;
            // without it the header keeps the totals it had at Insert.
            h = hdr.CalcTotal();
            Assert.NotNull(hdr.Update());
            return h;
        }

        [Fact]
        public void InvoiceWithTwoLinesIsSavedWithItsTotalAndTakesTheStock()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            {
                BD_Base db = env.Db;
                long aiTerc = MasterData(db);
                using (DocHdr hdr = new DocHdr(db))
                {
                    TBLDocHdr.Record h = Invoice(db, hdr, aiTerc);
                    // 4 × 2.50 + 1 × 10.00 = 20.00 gross; 23% VAT adds 4.60, giving 24.60.
                    Assert.Equal(20m, h.TotBruto);
                    Assert.Equal(24.60m, h.TotDoc);
                }
                // Stock falls by the quantities sold: 100 − 4 = 96 for A1 and 100 − 1 = 99 for B2.
                Assert.Equal(96m, db.ExecuteScalar<decimal>("SELECT Qtd FROM TBL_Art WHERE CodArt='A1'"));
                Assert.Equal(99m, db.ExecuteScalar<decimal>("SELECT Qtd FROM TBL_Art WHERE CodArt='B2'"));
                Assert.Equal(2, db.ExecuteScalar<int>("SELECT COUNT(*) FROM TBL_DocLan"));
            }
        }

        [Fact]
        public void LineReadByLogisticUnitTakesUnitsTimesItsQuantity()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            {
                BD_Base db = env.Db;
                long aiTerc = MasterData(db);
                long aiArt = db.ExecuteScalar<long>("SELECT AI_Art FROM TBL_Art WHERE CodArt='A1'");
                using (DocUnL unl = new DocUnL(db))
                {
                    unl.Load(DocBase.TIndex.TBLUnL_PK_CodUnL);
                    TBLUnL.Record u = unl.Create();
                    // Logistic unit CX12 stands for 12 of article A1.
                    u.CodUnL = "CX12";
                    u.AI_Art = aiArt;
                    u.QtdL = 12;
                    Assert.NotNull(unl.Insert());
                }
                using (DocHdr hdr = new DocHdr(db))
                {
                    hdr.Load(DocBase.TIndex.TBLDocHdr_PK_AI_Doc);
                    TBLDocHdr.Record h = hdr.Create();
                    h.AI_Terc = aiTerc;
                    h.TpDoc = V001;
                    h.NrArm = 1;
                    h.NrDoc = hdr.GenerateNrDoc(V001);
                    Assert.NotNull(h = hdr.Insert());
                    using (DocLan lan = new DocLan(db, hdr, h, hdr.TercRecord))
                    {
                        lan.Load(DocBase.TIndex.TBLDocLan_IX_AI_Doc, new object[] { h.AI_Doc }, new object[] { h.AI_Doc });
                        // The line is created from the unit code, and the article it resolves to
                        // must be A1.
                        TBLDocLan.Record l = lan.Create("CX12");
                        Assert.Equal("A1", lan.ArtRecord.CodArt);
                        using (Form_UnL_Lan frm = new Form_UnL_Lan(l, lan.ArtRecord))
                        {
                            // Three units typed into the form; Apply must not cancel and must set
                            // the line's quantity to 3 × 12 = 36.
                            Field<NumericUpDown>(frm, "m_NrUnL").Value = 3;
                            frm.Apply();
                            Assert.False(frm.Cancel);
                        }
                        Assert.Equal(36m, l.Qtd);
                    }
                }
            }
        }

        [Fact]
        public void AnnulledInvoiceGivesItsStockBack()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            {
                BD_Base db = env.Db;
                long aiTerc = MasterData(db);
                using (DocHdr hdr = new DocHdr(db))
                {
                    Invoice(db, hdr, aiTerc);
                    // Annulling is expected to reverse the stock movements, so both articles are
                    // back at 100 (96 + 4 and 99 + 1).
                    Assert.True(hdr.AnulaDoc(1), hdr.ErrMsg);
                    Assert.True(hdr.IsAnulado());
                }
                Assert.Equal(100m, db.ExecuteScalar<decimal>("SELECT Qtd FROM TBL_Art WHERE CodArt='A1'"));
                Assert.Equal(100m, db.ExecuteScalar<decimal>("SELECT Qtd FROM TBL_Art WHERE CodArt='B2'"));
            }
        }

        [Fact]
        public void InvoiceDeletedAsSentLeavesTheOtherInvoicesLines()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            {
                BD_Base db = env.Db;
                long aiTerc = MasterData(db);
                long aiSent, aiOther;
                // Two identical invoices are made with separate header objects, each with its own
                // number from GenerateNrDoc.
                using (DocHdr hdr = new DocHdr(db))
                    aiSent = Invoice(db, hdr, aiTerc).AI_Doc;
                using (DocHdr hdr = new DocHdr(db))
                    aiOther = Invoice(db, hdr, aiTerc).AI_Doc;
                using (DocHdr hdr = new DocHdr(db))
                {
                    // The load is limited to the first invoice, and First positions on it, since
                    // Delete acts on the current record.
                    hdr.Load(DocBase.TIndex.TBLDocHdr_PK_AI_Doc, new object[] { aiSent }, new object[] { aiSent });
                    Assert.NotNull(hdr.First());
                    Assert.True(hdr.Delete(DocBase.DeleteMode.ByDocSended), hdr.ErrMsg);
                }
                // No line of the deleted invoice still counts as a stock movement, while both
                // lines of the other invoice do.
                Assert.Equal(0, db.ExecuteScalar<int>("SELECT COUNT(*) FROM TBL_DocLan WHERE MovStock=1 AND AI_Doc=" + aiSent));
                Assert.Equal(2, db.ExecuteScalar<int>("SELECT COUNT(*) FROM TBL_DocLan WHERE MovStock=1 AND AI_Doc=" + aiOther));
            }
        }

        [Fact]
        public void ArticleOnADocumentLineIsNotDeleted()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            {
                BD_Base db = env.Db;
                long aiTerc = MasterData(db);
                using (DocHdr hdr = new DocHdr(db))
                    Invoice(db, hdr, aiTerc);
                using (DocArt art = new DocArt(db))
                {
                    art.Load(DocBase.TIndex.TBLArt_PK_AI_Art);
                    TBLArt.Record r = art.Create();
                    // C3 gets no price and is on no document, so it can be deleted.
                    r.CodArt = "C3";
                    r.TxIVA = 23;
                    r.QtdLog = 0;
                    Assert.NotNull(art.Insert(true));

                    // GetByCodArt positions on the article Delete acts on.
                    Assert.NotNull(art.GetByCodArt("A1"));
                    Assert.False(art.Delete(DocBase.DeleteMode.None));
                    // A1 is on an invoice line, so the delete fails and the error names the code
                    // in quotes.
                    Assert.Contains("\"A1\"", art.ErrMsg);
                    Assert.NotNull(art.GetByCodArt("C3"));
                    Assert.True(art.Delete(DocBase.DeleteMode.None), art.ErrMsg);
                }
                // Three articles less the deleted C3 leaves 2.
                Assert.Equal(2, db.ExecuteScalar<int>("SELECT COUNT(*) FROM TBL_Art"));
            }
        }

        [Fact]
        public void AlternativeAddressIsSavedForTheCustomer()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            {
                long aiTerc = MasterData(env.Db);
                TBLTerc.Record terc;
                using (DocTerc doc = new DocTerc(env.Db))
                {
                    doc.Load(DocBase.TIndex.TBLTerc_PK_AI_Terc);
                    terc = doc.Get(aiTerc);
                    // The address form is given the customer record loaded above.
                    using (Form_Terceiros_Addrss frm = new Form_Terceiros_Addrss(terc))
                    {
                        frm.Show();
                        Field<TextBox>(frm, "m_TbMorada").Text = "Rua do Armazém 5";
                        Field<TextBox>(frm, "m_TbLocalid").Text = "Braga";
                        Assert.True(frm.Save());
                        frm.Close();
                    }
                }
                AltAddrssData list = new AltAddrssData(env.Db, aiTerc);
                Assert.Single(list);
                Assert.Equal("Braga", list[0].Localid);
                // The test expects one address for the customer, stored with a negative ID.
                Assert.True(list[0].ID < 0);
            }
        }

        [Fact]
        public void DocumentTypesExportedToTpDocTxtComeBackOnImport()
        {
            // With no Answer set, the closer closes each message box and keeps its text, so the
            // import and export messages can be checked.
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (MsgBoxCloser boxes = new MsgBoxCloser())
            {
                MasterData(env.Db);
                using (Form_TpDoc_List frm = new Form_TpDoc_List())
                {
                    Call(frm, "ExportTable");
                    Assert.Contains("Documentos exportados com sucesso.", boxes.Texts);
                    // All document types are removed, so only the import can bring type 4097 back.
                    env.Db.ExecNonQuery("DELETE FROM TBL_TpDoc;");
                    Call(frm, "ImportTable");
                    Assert.Contains("Documentos carregados com sucesso.", boxes.Texts);
                }
                Assert.Equal("Fatura", env.Db.ExecuteScalar<string>("SELECT Design FROM TBL_TpDoc WHERE TpDoc=4097"));
            }
        }

        [Fact]
        public void ReceiptSettlesTheOpenDocument()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            {
                BD_Base db = env.Db;
                // Two current account document types, one for invoices and one for receipts.
                const long A001 = 1025, B001 = 2049;
                using (DocTpDocPoc poc = new DocTpDocPoc(db))
                {
                    poc.Load(DocBase.TIndex.TBLTpDocPoc_PK_TpDocPoc);
                    TBLTpDocPoc.Record p = poc.Create();
                    p.TpDocPoc = A001;
                    p.Design = "Faturas";
                    Assert.NotNull(poc.Insert());
                    p = poc.Create();
                    p.TpDocPoc = B001;
                    p.Design = "Recibos";
                    Assert.NotNull(poc.Insert());
                }
                long aiFat, aiTerc;
                using (DocTerc terc = new DocTerc(db))
                {
                    terc.Load(DocBase.TIndex.TBLTerc_PK_AI_Terc);
                    terc.Create().Nome = "Cliente";
                    aiTerc = terc.Insert(true).AI_Terc;
                }
                using (DocCtaLan cc = new DocCtaLan(db, DocCtaLan.Contex.User))
                {
                    cc.Load(DocBase.TIndex.TBLCtaLan_PK_AI_CtLan);
                    // NewEntry only fills a new record; fat is replaced by what Insert returns, so
                    // its AI_Lct is the stored key.
                    TBLCtaLan.Record fat = NewEntry(cc, A001, aiTerc, 24.60m);
                    fat = cc.Insert();
                    Assert.True(fat != null, cc.ErrMsg);
                    aiFat = fat.AI_Lct;

                    NewEntry(cc, B001, aiTerc, 24.60m);
                    Assert.True(cc.Insert() != null, cc.ErrMsg);
                    decimal rest = 0;
                    // The entry inserted last, the receipt, is related to the invoice, and 0 means
                    // success; the receipt's 24.60 covers the invoice exactly.
                    Assert.Equal(0, cc.RelacionaDocumento(aiFat, ref rest, false));
                    Assert.True(cc.EstaSaldado());
                }
                // The invoice's balance falls from 24.60 to 0 and it is marked settled.
                Assert.Equal(0m, db.ExecuteScalar<decimal>("SELECT SaldoDoc FROM TBL_CtaLan WHERE TpDocPoc=1025"));
                Assert.Equal((short)1, db.ExecuteScalar<short>("SELECT DocSaldado FROM TBL_CtaLan WHERE TpDocPoc=1025"));
            }
        }

        [Fact]
        public void ReceiptLinkedToAnotherReceiptAndUnlinkedGivesBothTheirBalancesBack()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            {
                BD_Base db = env.Db;
                // Only the receipt type is inserted, directly through SQL with its Flags column.
                db.ExecNonQuery("INSERT INTO TBL_TpDocPoc (TpDocPoc, Design, Flags) VALUES (2049, 'Recibos', 0);");
                long aiTerc = MasterData(db);
                long aiA, aiB;
                using (DocCtaLan cc = new DocCtaLan(db, DocCtaLan.Contex.User))
                {
                    cc.Load(DocBase.TIndex.TBLCtaLan_PK_AI_CtLan);
                    // B is inserted last, so it is the current entry when A is related.
                    NewEntry(cc, 2049, aiTerc, 24.60m);
                    aiA = cc.Insert().AI_Lct;
                    NewEntry(cc, 2049, aiTerc, 10m);
                    aiB = cc.Insert().AI_Lct;
                    decimal rest = 0;
                    // receipt A is settled into receipt B: A points at B, whose balance grows by A's
                    Assert.Equal(0, cc.RelacionaDocumento(aiA, ref rest, false));
                }
                // 24.60 + 10.00 = 34.60; Math.Abs is used because the assertions check only the
                // size of the balance.
                Assert.Equal(34.60m, Math.Abs(db.ExecuteScalar<decimal>("SELECT SaldoDoc FROM TBL_CtaLan WHERE AI_Lct=" + aiB)));
                using (DocCtaLan cc = new DocCtaLan(db, DocCtaLan.Contex.User))
                {
                    object[] key = new object[] { aiA };
                    // A is loaded alone and made current, so unlinking from B starts on A.
                    cc.Load(DocBase.TIndex.TBLCtaLan_PK_AI_CtLan, key, key);
                    Assert.NotNull(cc.First());
                    decimal rest = 0;
                    Assert.Equal(0, cc.DesrelacionaDocumento(aiB, ref rest, false));
                }
                // Unlinking gives each receipt back its own balance, 24.60 for A and 10.00 for B.
                Assert.Equal(24.60m, Math.Abs(db.ExecuteScalar<decimal>("SELECT SaldoDoc FROM TBL_CtaLan WHERE AI_Lct=" + aiA)));
                Assert.Equal(10m, Math.Abs(db.ExecuteScalar<decimal>("SELECT SaldoDoc FROM TBL_CtaLan WHERE AI_Lct=" + aiB)));
            }
        }

        [Fact]
        public void AdminAddsAUserWhoseNewPasswordReplacesTheOld()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            {
                UsrLogIn login = new UsrLogIn(env.Db);
                TBLUsers.RecordEx admin = login.Login("Admin", "admin");
                UsrManager mgr = new UsrManager(env.Db, admin);
                // The rights passed here are expected to let the new user into the documents tab
                // but not the articles tab, as the assertions after the login check.
                Assert.True(mgr.CreateUser("joao", "pw1", "pw1", 1, 0, 0), mgr.ErrMsg);
                mgr.Close();

                TBLUsers.RecordEx joao = login.Login("joao", "pw1");
                Assert.NotNull(joao);
                Assert.True(joao.CanAccessTabDocumentos());
                Assert.False(joao.CanAccessTabArtigos());
                mgr = new UsrManager(env.Db, joao);
                // A user can change his own password, but cannot create other users.
                Assert.True(mgr.ChangePwd("pw1", "pw2", "pw2"), mgr.ErrMsg);
                Assert.False(mgr.CreateUser("maria", "x", "x", 0, 0, 0));
                mgr.Close();
                // After the change only the new password logs in.
                Assert.Null(login.Login("joao", "pw1"));
                Assert.NotNull(login.Login("joao", "pw2"));
            }
        }

        /// <summary>
        /// Fills a new current account entry without inserting it; the caller must Insert. SaldoDoc
        /// starts equal to ValLct, so the entry is open for its whole value, and NrDoc comes from
        /// GenerateNrDoc for the type.
        /// </summary>
        internal static TBLCtaLan.Record NewEntry(DocCtaLan cc, long tpDocPoc, long aiTerc, decimal val)
        {
            TBLCtaLan.Record r = cc.Create();
            r.TpDocPoc = tpDocPoc;
            r.NrDoc = cc.GenerateNrDoc(tpDocPoc);
            r.AI_Terc = aiTerc;
            r.DtLct = 20261213;
            r.DtLimite = 20261213;
            r.ValLct = val;
            r.SaldoDoc = val;
            r.Obs = "";
            r.Ref = "";
            return r;
        }
    }
}
