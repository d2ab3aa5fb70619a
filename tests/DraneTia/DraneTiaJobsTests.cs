/*
 * Drives DraneTia's screens as a user would and checks what reaches the database. Each test builds
 * its own DraneTiaEnv, a fresh database in a temporary folder. Most also use a MsgBoxCloser, whose
 * timer records each message box text, answers it with Answer and passes other modal forms to
 * OnDialog, so code that waits on a dialog carries on. Private fields are read through Field and
 * private handlers called through Run; the tests then assert on the recorded texts and query the
 * tables with SQL. The DraneTia collection runs them one at a time because the registry setting
 * and Program's static members are shared.
 */
using System;
using System.Windows.Forms;
using DraneTia.Ctrl;
using DraneTia.Forms;
using QUAVADEX.BD;
using QUAVADEX.BD.TBL;
using QUAVADEX.Forms;
using Resco.Controls.DetailView;
using TI_PDA.BD.TBL;
using Xunit;
using static Enterprise.Tests.DraneTia.DraneTiaTests;

namespace Enterprise.Tests.DraneTia
{
    /// <summary>
    /// DraneTia's other local jobs (configuration, documents, articles, customers, admin screens)
    /// through its own screens under Xvfb.
    /// </summary>
    [Collection("DraneTia")]
    public class DraneTiaJobsTests
    {
        /// <summary> Types into an item's editor as the user does (its change events follow) </summary>
        static void Type(Item item, object value)
        {
            // The editor is the item's private m_editor. Setting Checked or Text raises the same
            // change events a keypress would, so the form's own handlers run. A check box needs a
            // bool and any other editor a string, or the cast throws.
            Control ed = Field<Control>(item, "m_editor");
            if (ed is CheckBox) ((CheckBox)ed).Checked = (bool)value;
            else ed.Text = (string)value;
        }

        static object Run(object o, string name, params object[] args)
        {
            // Looks the method up by name among public and non-public instance methods. A name
            // with overloads makes GetMethod throw, and a missing one leaves null, which fails on
            // Invoke. Exceptions from the method arrive wrapped in TargetInvocationException.
            return o.GetType().GetMethod(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).Invoke(o, args);
        }

        [Fact]
        public void ConfigurationTabsAreSavedToTheTableAndTheRegistry()
        {
            // The form is only shown, not run modally, so the test can set its fields and call
            // SaveConfig itself. The recorded box texts serve as the failure message.
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (MsgBoxCloser boxes = new MsgBoxCloser())
            using (Form_Config frm = new Form_Config())
            {
                frm.Show();
                Type(Field<ItemTextBox>(frm, "m_Server"), "127.0.0.1");
                Type(Field<ItemTextBox>(frm, "m_NomeVendedor"), "Rui");
                Type(Field<ItemCheckBox>(frm, "m_PrnInitSeqFlag"), true);
                Assert.True((bool)Run(frm, "SaveConfig"), string.Join("|", boxes.Texts));
                frm.Close();

                // A new Configuration loaded from the table shows what SaveConfig stored, not the
                // form's copy in memory.
                TBLConfig.Configuration cfg = new TBLConfig.Configuration(env.Db);
                cfg.Load();
                Assert.Equal("127.0.0.1", cfg.Conn.ServerIP);
                Assert.Equal("Rui", cfg.Terc.NomeVnd);
                // Ticking the init-sequence flag is expected to store this sequence both in the
                // company settings and in the printer's registry value.
                Assert.Equal("\u001BC0\u001Bg", cfg.Company.PrinterSendInitSeq);
                Assert.Equal("\u001BC0\u001Bg", Microsoft.Win32.Registry.GetValue("HKEY_CURRENT_USER\\Software\\VelroRex\\PrintCE", "InitSequence", null));
            }
        }

        /// <summary> Picks the first row of a table browser (Form_InfoTBL) as its pick button does </summary>
        static void PickFirstRow(Form f)
        {
            // Serves as OnDialog, so it runs on a browser once it is modal, visible and loaded. It
            // makes row 0 active and calls the list's button handler with a cell named BtnPickRow,
            // the path the row's pick button takes.
            Resco.Controls.AdvancedList.AdvancedList list = Field<Resco.Controls.AdvancedList.AdvancedList>(f, "m_advL");
            list.ActiveRowIndex = 0;
            Run(f, "m_advList_ButtonClick", list, new Resco.Controls.AdvancedList.CellEventArgs(list.DataRows[0], new Resco.Controls.AdvancedList.Cell { Name = "BtnPickRow" }, 0, 0));
        }

        [Fact]
        public void UnpaidInvoiceIsPaidSignedAndAnnulledFromTheList()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (MsgBoxCloser boxes = new MsgBoxCloser { Answer = DialogResult.Yes, OnDialog = PickFirstRow })
            {
                BD_Base db = env.Db;
                long aiTerc = MasterData(db);
                // Document type 4097 gets flags 5, a sign prefix and account movement 1025,
                // created on the next line. Payment method 1 is tied to movement 2049.
                db.ExecNonQuery("UPDATE TBL_TpDoc SET Flags=5, TpDocPoc=1025, PrefSign='FT', SAFTTpDoc=1 WHERE TpDoc=4097;");
                db.ExecNonQuery("INSERT INTO TBL_TpDocPoc (TpDocPoc, Design, Flags) VALUES (1025, 'Faturas', 0);");
                db.ExecNonQuery("INSERT INTO TBL_MPag (MPag, TpDocPoc, Design) VALUES (1, 2049, 'Numerario');");
                long aiDoc;
                using (DocHdr hdr = new DocHdr(db))
                    aiDoc = Invoice(db, hdr, aiTerc).AI_Doc;
                using (Form_DocHdr_List frm = new Form_DocHdr_List(V001, aiTerc, "Fatura", Form_Base.Ctx.Cli))
                {
                    frm.Show();
                    Field<Resco.Controls.AdvancedList.AdvancedList>(frm, "m_advL").ActiveRowIndex = 0;
                    // SignDocument gets the invoice's key, and the reload below checks that it
                    // came out both paid and signed.
                    Run(frm, "SignDocument", aiDoc);
                    using (DocHdr hdr = new DocHdr(db))
                    {
                        // Loading by the primary key with aiDoc as both bounds reads back only
                        // this invoice.
                        hdr.Load(DocBase.TIndex.TBLDocHdr_PK_AI_Doc, new object[] { aiDoc }, new object[] { aiDoc });
                        hdr.First();
                        Assert.True(hdr.IsPago());
                        Assert.True(hdr.IsSigned());
                    }
                    // a signed document is annulled, not deleted
                    Run(frm, "OnCMBtnMore", null, EventArgs.Empty);
                    // The More menu is opened first, so the delete item's label is read after that
                    // handler has run.
                    Assert.Equal("Anular", Field<MenuItem>(frm, "m_CMBtnMoreDelete").Text);
                    Run(frm, "OnCMBtnMoreDelete", null, EventArgs.Empty);
                    frm.Close();
                }
                Assert.Contains("Documento pago.", boxes.Texts);
                Assert.Contains("Documento actualizado.", boxes.Texts);
                Assert.Contains("O documento foi anulado com sucesso.", boxes.Texts);
                // The annulled invoice's quantity is expected back on the article, leaving A1 at
                // 100.
                Assert.Equal(100m, db.ExecuteScalar<decimal>("SELECT Qtd FROM TBL_Art WHERE CodArt='A1'"));
            }
        }

        [Fact]
        public void Ean128ScanIsReadIntoItsFields()
        {
            // This test uses no tables, so the environment only sets the database folder.
            using (DraneTiaEnv env = new DraneTiaEnv(false))
            using (Form_Ean128Ucc frm = new Form_Ean128Ucc("]C10205601234567890\u001D3712"))
            {
                var values = frm.GetValuesUCC();
                Assert.Equal(2, values.Count);
                Assert.Equal((short)2, values[0].CodIA);
                Assert.Equal("05601234567890", values[0].valor);
                Assert.Equal((short)37, values[1].CodIA);
                Assert.Equal("12", values[1].valor);
            }
        }

        [Fact]
        public void CustomerIsFoundOnTheMapAndRoutedToThroughTheGps()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (MsgBoxCloser boxes = new MsgBoxCloser())
            {
                MasterData(env.Db);
                using (Form_Terceiros list = new Form_Terceiros(Form_Base.Ctx.Pick))
                {
                    list.Show();
                    CtrlListCli ctrl = Field<CtrlListCli>(list, "m_CtrlListCli");
                    // Both map entries must be enabled for MasterData's customer, and running them
                    // on row 0 must show no box at all.
                    Assert.True(Field<MenuItem>(ctrl, "m_CMCliLocalizNoMapa").Enabled);
                    Assert.True(Field<MenuItem>(ctrl, "m_CMCliPercursoAte").Enabled);
                    Field<Resco.Controls.AdvancedList.AdvancedList>(ctrl, "m_advList").ActiveRowIndex = 0;
                    Run(ctrl, "OnCMCliLocalizNoMapa", null, EventArgs.Empty);
                    Run(ctrl, "OnCMCliPercursoAte", null, EventArgs.Empty);
                    list.Close();
                }
                Assert.Empty(boxes.Texts);
            }
        }

        [Fact]
        public void Ean128ScanOnANewInvoiceEntersTheLineByLogisticUnit()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (MsgBoxCloser boxes = new MsgBoxCloser { OnDialog = f => { if (f is Form_Ean128Ucc) Run(f, "InsertLan"); else f.Close(); } })
            {
                long aiTerc = MasterData(env.Db);
                // Logistic unit 05601234567890 stands for 12 units of A1, so the scan's count of
                // 03 should give a line of 3 × 12 = 36.
                env.Db.ExecNonQuery("INSERT INTO TBL_UnL (CodUnL, AI_Art, QtdL) SELECT '05601234567890', AI_Art, 12 FROM TBL_Art WHERE CodArt='A1';");
                using (Form_DocLan frm = new Form_DocLan(V001, 0, 0, aiTerc))
                {
                    Resco.Controls.SmartGrid.SmartGrid sg = NewLine(frm);
                    sg.ActiveColumnIndex = Field<Resco.Controls.SmartGrid.Column>(frm, "c_codart").Index;
                    sg.BeginEdit();
                    // The whole scan is typed into the code cell, and the form is expected to
                    // recognise it and open the EAN-128 screen.
                    sg.EditingTextBox.Text = "]C102056012345678903703";
                    frm.Close();
                }
                Assert.Empty(boxes.Texts);
                // The quantity is read after Close with no save step in between, so the line is
                // expected to be stored already.
                Assert.Equal(36m, env.Db.ExecuteScalar<decimal>("SELECT Qtd FROM TBL_DocLan"));
            }
        }

        [Fact]
        public void DatabaseScreenClearsATableShowsItsCountsAndDestroysAndCreatesTheDatabase()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (MsgBoxCloser boxes = new MsgBoxCloser { Answer = DialogResult.Yes })
            {
                MasterData(env.Db);
                using (Form_InfoDB info = new Form_InfoDB(env.Db))
                    Assert.Equal("2", Field<Item>(info, "m_tB_Art").Text);
                using (Form_BD frm = new Form_BD())
                {
                    frm.Show();
                    // Each delete is confirmed by the Yes answer. Clearing the articles reports
                    // their count in quotes, while the payment methods, which have no rows, report
                    // that there is nothing to delete.
                    Run(frm, "DeleteArtigos");
                    Assert.Contains("\"2\" registos eliminados.", boxes.Texts);
                    Run(frm, "DeleteMPagamento");
                    Assert.Contains("Não existe registo para apagar.", boxes.Texts);
                    // DeleteDB removes the file at the registry's full database path, and CreateDB
                    // then builds a new one there.
                    Run(frm, "DeleteDB");
                    Assert.False(System.IO.File.Exists(QUAVADEX.Util.PDARegistry.DBPathFull));
                    Run(frm, "CreateDB");
                    Assert.Contains("B.D. criada com sucesso.", boxes.Texts);
                    frm.Close();
                }
                // env.Db refers to the file that was deleted, so this check opens a connection of
                // its own on the new file.
                using (BD_Base db = new BD_Base(QUAVADEX.Util.PDARegistry.DBPathFull))
                {
                    db.OpenConnection();
                    Assert.Equal(0, db.ExecuteScalar<int>("SELECT COUNT(*) FROM TBL_Art"));
                }
            }
        }

        /// <summary> Presses a button of the screen's bottom bar </summary>
        internal static void Bottom(Form f, string item)
        {
            // TBarBottom is a non-public enum nested in Form_Base. The button name is parsed to
            // its value, which becomes the toolbar's SelectedIndex, so the enum values must match
            // the button positions. An unknown name makes Enum.Parse throw.
            Type bar = typeof(Form_Base).GetNestedType("TBarBottom", System.Reflection.BindingFlags.NonPublic);
            Field<Resco.Controls.CommonControls.ToolbarControl>(f, "m_tBarWinMenuBottom").SelectedIndex = (int)Enum.Parse(bar, item);
            // Calling the ItemEntered handler after setting SelectedIndex is the press itself.
            Run(f, "m_tBarWinMenuBottom_ItemEntered", null, EventArgs.Empty);
        }

        [Fact]
        public void ArticleEditedOnItsCardIsSavedAndItsImageShown()
        {
            var opened = new System.Collections.Generic.List<string>();
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (MsgBoxCloser boxes = new MsgBoxCloser { OnDialog = f => { opened.Add(f.GetType().Name); f.Close(); } })
            {
                MasterData(env.Db);
                long aiArt = env.Db.ExecuteScalar<long>("SELECT AI_Art FROM TBL_Art WHERE CodArt='A1'");
                using (DocArt art = new DocArt(env.Db))
                using (System.IO.MemoryStream png = new System.IO.MemoryStream())
                {
                    art.Load(DocBase.TIndex.TBLArt_PK_AI_Art);
                    // An 8×8 PNG is stored on the article first, so the card has an image to open
                    // when m_Img_Clicked runs.
                    new System.Drawing.Bitmap(8, 8).Save(png, System.Drawing.Imaging.ImageFormat.Png);
                    art.Get(aiArt).Img = png;
                    Assert.NotNull(art.Update());
                }
                using (Form_Art_Edit frm = new Form_Art_Edit())
                {
                    frm.LoadData(aiArt, Form_Base.Ctx.Edit);
                    frm.Show();
                    Type(Field<ItemTextBox>(frm, "m_Design"), "Pão de forma");
                    // The price is set on the ItemNumeric's Value directly, not through its
                    // editor.
                    Field<ItemNumeric>(frm, "m_Preco").Value = 3.10m;
                    // iRight saves the card, and the success box plus the new design and price in
                    // TBL_Art are checked below.
                    Bottom(frm, "iRight");
                    Run(frm, "m_Img_Clicked", null, null);
                    frm.Close();
                }
                Assert.Contains("Artigo actualizado com sucesso.", boxes.Texts);
                Assert.Equal(new[] { "Form_ArtImg" }, opened);
                Assert.Equal("Pão de forma", env.Db.ExecuteScalar<string>("SELECT Design FROM TBL_Art WHERE CodArt='A1'"));
                Assert.Equal(3.10m, env.Db.ExecuteScalar<decimal>("SELECT Preco FROM TBL_Art WHERE CodArt='A1'"));
            }
        }

        [Fact]
        public void DiscountByValueTickedOnTheArticleCardIsSaved()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (MsgBoxCloser boxes = new MsgBoxCloser())
            {
                MasterData(env.Db);
                long aiArt = env.Db.ExecuteScalar<long>("SELECT AI_Art FROM TBL_Art WHERE CodArt='A1'");
                using (Form_Art_Edit frm = new Form_Art_Edit())
                {
                    frm.LoadData(aiArt, Form_Base.Ctx.Edit);
                    frm.Show();
                    // Only the discount-by-value box is ticked before saving, and the check masks
                    // the flags with 16, so other bits don't matter.
                    Type(Field<ItemCheckBox>(frm, "m_TpDscntCtrl"), true);
                    Bottom(frm, "iRight");
                    frm.Close();
                }
                Assert.Contains("Artigo actualizado com sucesso.", boxes.Texts);
                // bit 4 of the flags: discount by value
                Assert.Equal(16, env.Db.ExecuteScalar<short>("SELECT Flags FROM TBL_Art WHERE CodArt='A1'") & 16);
            }
        }

        [Fact]
        public void DocumentTypeEditedOnItsScreenIsSavedWithTheAccountMovementPicked()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (MsgBoxCloser boxes = new MsgBoxCloser())
            {
                MasterData(env.Db);
                // an automatic movement: the ones a series can take
                env.Db.ExecNonQuery("INSERT INTO TBL_TpDocPoc (TpDocPoc, Design, Flags) VALUES (1025, 'Faturas', 2);");
                using (Form_TpDoc_Edit frm = new Form_TpDoc_Edit())
                {
                    frm.LoadData(V001);
                    frm.Show();
                    Type(Field<ItemTextBox>(frm, "m_iDesign"), "Fatura nova");
                    // The combo is the item's inner m_cb. Index 1 is expected to be movement 1025,
                    // inserted above, and the saved TpDocPoc confirms it.
                    Field<ComboBox>(Field<ItemComboBox>(frm, "m_iCBoxTpDocPoc"), "m_cb").SelectedIndex = 1;
                    Bottom(frm, "iRight");
                    frm.Close();
                }
                // An exact list: the save must show this one box and no other.
                Assert.Equal(new[] { "Documento actualizado com sucesso." }, boxes.Texts);
                Assert.Equal("Fatura nova", env.Db.ExecuteScalar<string>("SELECT Design FROM TBL_TpDoc WHERE TpDoc=4097"));
                Assert.Equal(1025L, env.Db.ExecuteScalar<long>("SELECT TpDocPoc FROM TBL_TpDoc WHERE TpDoc=4097"));
            }
        }

        [Fact]
        public void CustomerHistoryAndArticlesSoldListTheInvoice()
        {
            var rows = new System.Collections.Generic.Dictionary<string, int>();
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (MsgBoxCloser boxes = new MsgBoxCloser { OnDialog = f => { rows[f.Text] = Field<Resco.Controls.AdvancedList.AdvancedList>(f, "m_advList").DataRows.Count; f.Close(); } })
            {
                long aiTerc = MasterData(env.Db);
                using (DocHdr hdr = new DocHdr(env.Db))
                    Invoice(env.Db, hdr, aiTerc);
                // sent to the back-office: kept as history
                env.Db.ExecNonQuery("UPDATE TBL_DocFch SET Deleted=1;");
                using (Form_Terceiros list = new Form_Terceiros(Form_Base.Ctx.Pick))
                {
                    list.Show();
                    CtrlListCli ctrl = Field<CtrlListCli>(list, "m_CtrlListCli");
                    Field<Resco.Controls.AdvancedList.AdvancedList>(ctrl, "m_advList").ActiveRowIndex = 0;
                    // Both handlers act on the active row, MasterData's customer, and open their
                    // lists as dialogs that OnDialog counts and closes.
                    Run(ctrl, "OnCMCliHistoricoDocum", null, EventArgs.Empty);
                    Run(ctrl, "OnCMCliArtVendidos", null, EventArgs.Empty);
                    list.Close();
                }
                // One document in the history and two rows in the articles sold are expected from
                // the single invoice.
                Assert.Equal(1, rows["Histórico"]);
                Assert.Equal(2, rows["Artigos"]);
            }
        }

        [Fact]
        public void CustomerAddedToAListIsRemovedFromItThenDeleted()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (MsgBoxCloser boxes = new MsgBoxCloser { Answer = DialogResult.Yes, OnDialog = f => Run(f, "OnBtnOK", null, null) })
            {
                MasterData(env.Db);
                env.Db.ExecNonQuery("INSERT INTO ListTablCli (NrTabl, Flags, Design) VALUES (7, 0, 'Rota norte');");
                using (Form_Terceiros list = new Form_Terceiros(Form_Base.Ctx.Pick))
                {
                    list.Show();
                    CtrlListCli ctrl = Field<CtrlListCli>(list, "m_CtrlListCli");
                    var advList = Field<Resco.Controls.AdvancedList.AdvancedList>(ctrl, "m_advList");
                    var lists = Field<Resco.Controls.AdvancedComboBox.TouchComboBox>(ctrl, "m_CbListaCli");
                    advList.ActiveRowIndex = 0;
                    Run(ctrl, "OnCMCliAddToLista", null, EventArgs.Empty);
                    Assert.Equal(1, env.Db.ExecuteScalar<int>("SELECT COUNT(*) FROM ListCli WHERE NrTabl=7"));

                    // Entry 1 of the combo shows list 7, which holds the one customer just added.
                    lists.SelectedIndex = 1;
                    Assert.Single(advList.DataRows);
                    advList.ActiveRowIndex = 0;
                    // Deleting while a list is shown removes the customer from that list only:
                    // ListCli empties, but the card in TBL_Terc stays.
                    Run(ctrl, "OnCMCliApagarFicha", null, EventArgs.Empty);
                    Assert.Equal(0, env.Db.ExecuteScalar<int>("SELECT COUNT(*) FROM ListCli"));
                    Assert.Equal(1, env.Db.ExecuteScalar<int>("SELECT COUNT(*) FROM TBL_Terc"));

                    // Entry 0 shows the customers with no list selected, and deleting there
                    // removes the card itself.
                    lists.SelectedIndex = 0;
                    advList.ActiveRowIndex = 0;
                    Run(ctrl, "OnCMCliApagarFicha", null, EventArgs.Empty);
                    list.Close();
                }
                // Exact order: the list-removal prompt comes first, then the card-deletion prompt.
                Assert.Equal(new[] { "O cliente vai ser removido da lista.", "A ficha do cliente vai ser eliminada." }, boxes.Texts);
                Assert.Equal(0, env.Db.ExecuteScalar<int>("SELECT COUNT(*) FROM TBL_Terc"));
            }
        }

        [Fact]
        public void AddressRefusedByTheTableIsInsertedOnceItsKeyIsFree()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            {
                long aiTerc = MasterData(env.Db);
                AltAddrssData list = new AltAddrssData(env.Db, aiTerc);
                AltAddrssDataDataRecord a = new AltAddrssDataDataRecord { ID = -1, AI_Terc = aiTerc, Morada = "Rua A" };
                list.Add(a);
                list.UpDate(a);
                // a second address under the same key is refused; given its own key it is inserted
                AltAddrssDataDataRecord b = new AltAddrssDataDataRecord { ID = -1, AI_Terc = aiTerc, Morada = "Rua B" };
                list.Add(b);
                // A second address under the same ID -1 is refused; ThrowsAny accepts any
                // exception type.
                Assert.ThrowsAny<Exception>(() => list.UpDate(b));
                b.ID = -2;
                // Given its own key, the same record is inserted and UpDate returns true.
                Assert.True(list.UpDate(b));
                Assert.Equal("Rua B", env.Db.ExecuteScalar<string>("SELECT Morada FROM TBL_TercMoradasAlt WHERE ID=-2"));
            }
        }

        [Fact]
        public void UnsignedInvoiceDeletedFromTheListGivesItsStockBack()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (MsgBoxCloser boxes = new MsgBoxCloser { Answer = DialogResult.Yes })
            {
                long aiTerc = MasterData(env.Db);
                // articles from the back-office (those made on the device go with their lines)
                env.Db.ExecNonQuery("UPDATE TBL_Art SET AI_Art=-AI_Art;");
                using (DocHdr hdr = new DocHdr(env.Db))
                    Invoice(env.Db, hdr, aiTerc);
                // The list is opened for customer 0 with Ctx.None, and the invoice is expected at
                // row 0.
                using (Form_DocHdr_List frm = new Form_DocHdr_List(V001, 0, "Fatura", Form_Base.Ctx.None))
                {
                    frm.Show();
                    Field<Resco.Controls.AdvancedList.AdvancedList>(frm, "m_advL").ActiveRowIndex = 0;
                    Run(frm, "OnCMBtnMore", null, EventArgs.Empty);
                    // An unsigned invoice offers "Apagar", a real delete, where a signed one
                    // offers "Anular".
                    Assert.Equal("Apagar", Field<MenuItem>(frm, "m_CMBtnMoreDelete").Text);
                    Run(frm, "OnCMBtnMoreDelete", null, EventArgs.Empty);
                    frm.Close();
                }
                Assert.Equal(new[] { "Apagar o documento?", "O documento foi apagado com sucesso." }, boxes.Texts);
                Assert.Equal(0, env.Db.ExecuteScalar<int>("SELECT COUNT(*) FROM TBL_DocLan"));
                // The deleted invoice's quantity goes back to B2, which returns to 100.
                Assert.Equal(100m, env.Db.ExecuteScalar<decimal>("SELECT Qtd FROM TBL_Art WHERE CodArt='B2'"));
            }
        }

        /// <summary> Types into the grid's active row at a column, as the user does, and leaves the cell for the next column </summary>
        /// <summary> Shows a document's lines tab with its new (last) line active, as the user starts a line </summary>
        internal static Resco.Controls.SmartGrid.SmartGrid NewLine(Form_DocLan frm)
        {
            frm.Show();
            // Tab 2 is the lines tab. The last row of its grid is the new line, which is made
            // active.
            Field<Resco.Controls.CommonControls.TabControl>(frm, "m_tbP").SelectedIndex = 2;
            Resco.Controls.SmartGrid.SmartGrid sg = Field<Resco.Controls.SmartGrid.SmartGrid>(frm, "m_sg");
            sg.ActiveRowIndex = sg.Rows.Count - 1;
            return sg;
        }

        internal static void TypeCell(Form frm, string column, string text, string next)
        {
            // The grid is the form's m_sg and the column a private field named by column. Both
            // must exist on frm, which lets the helper drive both document lines and aggregate
            // lines.
            Resco.Controls.SmartGrid.SmartGrid sg = Field<Resco.Controls.SmartGrid.SmartGrid>(frm, "m_sg");
            Resco.Controls.SmartGrid.Column col = Field<Resco.Controls.SmartGrid.Column>(frm, column);
            sg.ActiveColumnIndex = col.Index;
            // BeginEdit opens the cell's editor. A column with its own CellEditCustomControl takes
            // the text there; other columns take it in the grid's EditingTextBox.
            sg.BeginEdit();
            (col.CellEditCustomControl ?? sg.EditingTextBox).Text = text;
            // Moving the active column to next leaves the cell and ends the edit, as a user moving
            // on would; the tests check the line only after this step.
            sg.ActiveColumnIndex = Field<Resco.Controls.SmartGrid.Column>(frm, next).Index;
        }

        [Fact]
        public void ArticleCreatedDuringEntryIsSoldOnALineThatIsThenDeleted()
        {
            var opened = new System.Collections.Generic.List<string>();
            // Records each dialog. The article-creation screen gets a design and a price of 5 and
            // is saved with iLeft; any other dialog is closed.
            Action<Form> create = f =>
            {
                opened.Add(f.GetType().Name);
                if (!(f is Form_ArtCreate_Lan)) { f.Close(); return; }
                Type(Field<ItemTextBox>(f, "m_Design"), "Artigo novo");
                Field<ItemNumeric>(f, "m_Preco").Value = 5m;
                Bottom(f, "iLeft");
            };
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (MsgBoxCloser boxes = new MsgBoxCloser { Answer = DialogResult.Yes, OnDialog = create })
            {
                long aiTerc = MasterData(env.Db);
                // a series that doesn't move stock (the new article has none)
                env.Db.ExecNonQuery("UPDATE TBL_TpDoc SET Flags=4096;");
                using (Form_DocLan frm = new Form_DocLan(V001, 0, 0, aiTerc))
                {
                    Resco.Controls.SmartGrid.SmartGrid sg = NewLine(frm);
                    // Code Z9 doesn't exist, so the Yes answer to the creation prompt opens the
                    // screen that create fills.
                    TypeCell(frm, "c_codart", "Z9", "c_End");
                    // The line of quantity 1 takes the new article's price of 5 as its unit price.
                    Assert.Equal(5m, env.Db.ExecuteScalar<decimal>("SELECT UniB FROM TBL_DocLan WHERE Qtd=1"));

                    // Row 0 is the line just entered, and its deletion is confirmed by the Yes
                    // answer.
                    sg.ActiveRowIndex = 0;
                    Run(frm, "m_cmnuL_DeleteLan_Click", null, EventArgs.Empty);
                    frm.Close();
                }
                Assert.Equal(new[] { "Form_ArtCreate_Lan" }, opened);
                Assert.Equal(new[] { "Artigo inexistente. Criar?", "Artigo criado com sucesso.", "Tem a certeza que pretende eliminar o lançamento?" }, boxes.Texts);
                Assert.Equal(0, env.Db.ExecuteScalar<int>("SELECT COUNT(*) FROM TBL_DocLan"));
            }
        }

        [Fact]
        public void QuantityTypedInTheGridIsSavedOnTheLine()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (MsgBoxCloser boxes = new MsgBoxCloser { Answer = DialogResult.Yes })
            {
                long aiTerc = MasterData(env.Db);
                using (Form_DocLan frm = new Form_DocLan(V001, 0, 0, aiTerc))
                {
                    Resco.Controls.SmartGrid.SmartGrid sg = NewLine(frm);
                    // Code A1, then quantity 3. A1's price of 2.5 identifies the line in the check
                    // below.
                    TypeCell(frm, "c_codart", "A1", "c_qtd");
                    TypeCell(frm, "c_qtd", "3", "c_End");
                    frm.Close();
                }
                Assert.Empty(boxes.Texts);
                Assert.Equal(3m, env.Db.ExecuteScalar<decimal>("SELECT Qtd FROM TBL_DocLan WHERE UniB=2.5"));
            }
        }

        [Fact]
        public void QuantityAboveTheStockTypedInTheGridIsRefused()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (MsgBoxCloser boxes = new MsgBoxCloser { Answer = DialogResult.Yes })
            {
                long aiTerc = MasterData(env.Db);
                // stock may not go negative (bit 7)
                env.Db.ExecNonQuery("UPDATE TBL_TpDoc SET Flags=128;");
                using (Form_DocLan frm = new Form_DocLan(V001, 0, 0, aiTerc))
                {
                    NewLine(frm);
                    TypeCell(frm, "c_codart", "A1", "c_qtd");
                    // 500 exceeds A1's stock of 100, so the stock would go negative, which the
                    // flag set above forbids.
                    TypeCell(frm, "c_qtd", "500", "c_End");
                    frm.Close();
                }
                Assert.Contains(boxes.Texts, s => s.Contains("ficará com saldo negativo"));
                // No line of 500 is stored, and the article keeps its 100.
                Assert.Equal(0, env.Db.ExecuteScalar<int>("SELECT COUNT(*) FROM TBL_DocLan WHERE Qtd=500"));
                Assert.Equal(100m, env.Db.ExecuteScalar<decimal>("SELECT Qtd FROM TBL_Art WHERE CodArt='A1'"));
            }
        }

        [Fact]
        public void InvoiceHeaderShowsItsTotalAsAFigure()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (MsgBoxCloser boxes = new MsgBoxCloser())
            {
                long aiTerc = MasterData(env.Db);
                long aiDoc;
                using (DocHdr hdr = new DocHdr(env.Db))
                    aiDoc = Invoice(env.Db, hdr, aiTerc).AI_Doc;
                using (Form_DocLan frm = new Form_DocLan(V001, aiDoc, 0, aiTerc))
                {
                    frm.Show();
                    // 24.60 is formatted with the current culture, so the check holds whatever the
                    // decimal separator, and the header adds a euro sign.
                    Assert.Equal(24.60m.ToString("0.00") + "€", Field<Item>(frm, "m_dvHiTotDoc").Text);
                    frm.Close();
                }
            }
        }

        [Fact]
        public void QuantityMeasuredThroughTheArticlesFormulaIsSavedOnTheLine()
        {
            // Only the measuring dialog is filled: multiplier 2, A 1.5 and B 4, then OK. C is
            // expected hidden, since the formula A*B uses only A and B. Other dialogs are closed.
            Action<Form> measure = f =>
            {
                if (!(f is Form_LanMovMultidimensionalInput)) { f.Close(); return; }
                Assert.False(Field<ItemNumeric>(f, "m_iVarC").Visible);
                Field<ItemNumeric>(f, "m_iQtdMult").Value = 2m;
                Field<ItemNumeric>(f, "m_iVarA").Value = 1.5m;
                Field<ItemNumeric>(f, "m_iVarB").Value = 4m;
                Run(f, "OnBtnOK", null, null);
            };
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (MsgBoxCloser boxes = new MsgBoxCloser { Answer = DialogResult.Yes, OnDialog = measure })
            {
                long aiTerc = MasterData(env.Db);
                // Formula 1, A*B, is attached to A1, so entering A1 on a line opens the measuring
                // dialog.
                env.Db.ExecNonQuery("INSERT INTO TBL_FormulaMovimentacaoArtigo (NrFormula, NameFormula, Formula) VALUES (1, 'Area', 'A*B');");
                env.Db.ExecNonQuery("UPDATE TBL_Art SET NrFormulaMovimentacao=1 WHERE CodArt='A1';");
                using (Form_DocLan frm = new Form_DocLan(V001, 0, 0, aiTerc))
                {
                    Resco.Controls.SmartGrid.SmartGrid sg = NewLine(frm);
                    TypeCell(frm, "c_codart", "A1", "c_qtd");
                    // No quantity is typed: moving to c_End leaves the cell, and the quantity
                    // comes from the dialog, 2 × 1.5 × 4 = 12.
                    sg.ActiveColumnIndex = Field<Resco.Controls.SmartGrid.Column>(frm, "c_End").Index;
                    frm.Close();
                }
                Assert.Empty(boxes.Texts);
                Assert.Equal(12m, env.Db.ExecuteScalar<decimal>("SELECT Qtd FROM TBL_DocLan"));
                // QtdMed1 keeps the first measure, A = 1.5.
                Assert.Equal(1.5m, env.Db.ExecuteScalar<decimal>("SELECT QtdMed1 FROM TBL_DocLan"));
            }
        }

        [Fact]
        public void CduFieldsAreShownInTheirTreeAndFilledOnTheirScreen()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            {
                // line fields of table 1: a text and a combo of the list 5 (its default: the second entry)
                env.Db.ExecNonQuery("INSERT INTO TBL_CDU (TipoTabela, NrTabela, NrCampo, AI, Flags, TipoDados, Tabela, Descricao) VALUES (2, 1, 1, 1, 0, 0, 0, 'Lote forn.');");
                env.Db.ExecNonQuery("INSERT INTO TBL_CDU (TipoTabela, NrTabela, NrCampo, AI, Flags, TipoDados, Tabela, Descricao) VALUES (2, 1, 2, 2, 0, 3, 5, 'Cor');");
                // The enumerations tree checked below expects 'Cores' as its single root, with
                // 'Azul' and 'Verde' under it.
                env.Db.ExecNonQuery("INSERT INTO TBL_EnumDiversos (NrTabela, NrCampo, Descricao, Omissao) VALUES (5, 0, 'Cores', 1);");
                env.Db.ExecNonQuery("INSERT INTO TBL_EnumDiversos (NrTabela, NrCampo, Descricao, Omissao) VALUES (5, 1, 'Azul', 0);");
                env.Db.ExecNonQuery("INSERT INTO TBL_EnumDiversos (NrTabela, NrCampo, Descricao, Omissao) VALUES (5, 2, 'Verde', 0);");
                // Both trees must have one root. The fields tree holds its two fields one level
                // further down, while the enumerations tree holds its two entries right under the
                // root.
                foreach (var tbl in new[] { TI_PDA.BD.Enum.ETBL.CDU, TI_PDA.BD.Enum.ETBL.EDiv })
                    using (Form_InfoTBL_Tree tree = new Form_InfoTBL_Tree(tbl))
                    {
                        var nodes = Field<Resco.Controls.AdvancedTree.AdvancedTree>(tree, "m_advTree").Nodes;
                        Assert.Single(nodes);
                        Assert.Equal(2, (tbl == TI_PDA.BD.Enum.ETBL.CDU ? nodes[0].Nodes[0] : nodes[0]).Nodes.Count);
                    }
                using (Form_CDU frm = new Form_CDU(2, 1))
                {
                    frm.Show();
                    DetailView dv = Field<DetailView>(Field<QUAVADEX.Ctrl.CDUControl>(frm, "m_CDU_ctrl"), "m_detailCDU");
                    // Only the text field is filled. The combo keeps its default, which GetRecords
                    // gives as "1".
                    dv.Items.All[0].Text = "L77";
                    var recs = frm.GetRecords();
                    Assert.Equal(new[] { "L77", "1" }, recs.ConvertAll(r => r.Obs));
                    frm.Close();
                }
            }
        }

        [Fact]
        public void LotTypedInTheLineAggregatesIsSavedWithItsQuantity()
        {
            var opened = new System.Collections.Generic.List<string>();
            // Fills the aggregates dialog's last row with lot L1 and quantity 3, then closes it.
            // Every dialog is recorded, and any other one is closed.
            Action<Form> lots = f =>
            {
                opened.Add(f.GetType().Name);
                if (!(f is Form_DocLanAgr)) { f.Close(); return; }
                Resco.Controls.SmartGrid.SmartGrid sg = Field<Resco.Controls.SmartGrid.SmartGrid>(f, "m_sg");
                sg.ActiveRowIndex = sg.Rows.Count - 1;
                TypeCell(f, "c_Lote", "L1", "c_Qtd");
                TypeCell(f, "c_Qtd", "3", "c_EndLine");
                f.Close();
            };
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (MsgBoxCloser boxes = new MsgBoxCloser { Answer = DialogResult.Yes, OnDialog = lots })
            {
                long aiTerc = MasterData(env.Db);
                using (DocTpDoc tp = new DocTpDoc(env.Db))
                {
                    // Document type 1, 'Compra', is created here, and the line form below opens on
                    // it.
                    tp.Load(DocBase.TIndex.TBLTpDoc_PK_TpDoc);
                    TBLTpDoc.Record r = tp.Create();
                    r.TpDoc = 1;
                    r.Design = "Compra";
                    Assert.NotNull(tp.Insert());
                }
                // A1 with lots, the lot its main control
                env.Db.ExecNonQuery("UPDATE TBL_Art SET Flags=66 WHERE CodArt='A1';");
                using (Form_DocLan frm = new Form_DocLan(1, 0, 0, aiTerc))
                {
                    Resco.Controls.SmartGrid.SmartGrid sg = NewLine(frm);
                    // Entering A1, now lot-controlled, opens the aggregates dialog and then the
                    // line detail.
                    TypeCell(frm, "c_codart", "A1", "c_qtd");
                    frm.Close();
                }
                Assert.Equal(new[] { "Form_DocLanAgr", "Form_LanDetail" }, opened);
                Assert.Empty(boxes.Texts);
                // The aggregate line is found by joining on AI_Agr to lot L1, and it must hold the
                // 3 typed.
                Assert.Equal(3m, env.Db.ExecuteScalar<decimal>("SELECT L.Qtd FROM TBL_DocLanAgr L JOIN TBL_StkAgr A ON L.AI_Agr=A.AI_Agr WHERE A.Lote='L1'"));
            }
        }

        [Fact]
        public void DeviceInfoAndBackOfficeLogAreShown()
        {
            using (DraneTiaEnv env = new DraneTiaEnv(false))
            {
                // The log is written under a relative name in the current directory, where ReadLog
                // is expected to find it. The finally block deletes it whatever the assert does.
                System.IO.File.WriteAllText("LogBackOfficeSync.txt", "Sync 13-12-2026 OK");
                try
                {
                    using (Form_LogBackOffice log = new Form_LogBackOffice())
                    {
                        log.ReadLog();
                        Assert.Contains("Sync 13-12-2026 OK", Field<Control>(log, "m_rtb").Text);
                    }
                }
                finally { System.IO.File.Delete("LogBackOfficeSync.txt"); }
                using (Form_Aparelho dev = new Form_Aparelho())
                {
                    dev.Show();
                    // The device screen is expected to show the machine's name as DNS reports it.
                    Assert.Equal(System.Net.Dns.GetHostName(), Field<Item>(dev, "m_iDevName").Text);
                    dev.Close();
                }
            }
        }

        [Fact]
        public void DocumentTypeWhoseDeletionIsUntickedCantBeDeletedFromItsList()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (MsgBoxCloser boxes = new MsgBoxCloser())
            {
                long aiTerc = MasterData(env.Db);
                ulong flags;
                // An access screen for flags 0 with deletion unticked, whose Flgaccess gives the
                // flags it built.
                using (global::DraneTia.Form_TpDoc_Access acc = new global::DraneTia.Form_TpDoc_Access(0, false))
                {
                    acc.Show();
                    Type(Field<ItemCheckBox>(acc, "m_iFlgPodeDestruirDoc"), false);
                    flags = acc.Flgaccess;
                    acc.Close();
                }
                // Only the deletion right is withdrawn; creating stays allowed.
                Assert.True(TBLTpDoc.NaoPodeDestruirDoc(flags));
                Assert.False(TBLTpDoc.NaoPodeCriarDoc(flags));
                // The UPDATE has no WHERE, so the flags go to every document type, the invoice's
                // included.
                env.Db.ExecNonQuery("UPDATE TBL_TpDoc SET FlagAcesso=" + flags + ";");
                using (DocHdr hdr = new DocHdr(env.Db))
                    Invoice(env.Db, hdr, aiTerc);
                using (Form_DocHdr_List frm = new Form_DocHdr_List(V001, 0, "Fatura", Form_Base.Ctx.None))
                {
                    frm.Show();
                    Field<Resco.Controls.AdvancedList.AdvancedList>(frm, "m_advL").ActiveRowIndex = 0;
                    Run(frm, "OnCMBtnMore", null, EventArgs.Empty);
                    // For an invoice of that type, the delete item is disabled.
                    Assert.False(Field<MenuItem>(frm, "m_CMBtnMoreDelete").Enabled);
                    frm.Close();
                }
            }
        }

        [Fact]
        public void SettlingReceiptIsKeptAndAFreeOneDeletedFromTheReceiptList()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (MsgBoxCloser boxes = new MsgBoxCloser { Answer = DialogResult.Yes })
            {
                long aiTerc = MasterData(env.Db);
                env.Db.ExecNonQuery("INSERT INTO TBL_TpDocPoc (TpDocPoc, Design, Flags) VALUES (1025, 'Faturas', 0);");
                env.Db.ExecNonQuery("INSERT INTO TBL_TpDocPoc (TpDocPoc, Design, Flags) VALUES (2049, 'Recibos', 0);");
                long aiSettling, aiFree;
                using (DocCtaLan cc = new DocCtaLan(env.Db, DocCtaLan.Contex.User))
                {
                    cc.Load(DocBase.TIndex.TBLCtaLan_PK_AI_CtLan);
                    NewEntry(cc, 1025, aiTerc, 24.60m);
                    long aiFat = cc.Insert().AI_Lct;
                    NewEntry(cc, 2049, aiTerc, 24.60m);
                    aiSettling = cc.Insert().AI_Lct;
                    decimal rest = 0;
                    Assert.Equal(0, cc.RelacionaDocumento(aiFat, ref rest, false));
                    NewEntry(cc, 2049, aiTerc, 10m);
                    aiFree = cc.Insert().AI_Lct;
                }
                using (Form_DocCC_List frm = new Form_DocCC_List(Form_Base.Ctx.None, 0, 2049, "Recibos", false))
                {
                    frm.Show();
                    // Both deletes are answered Yes. The linked receipt is refused with the
                    // relationship box, and the free one is deleted.
                    Run(frm, "DeleteLan", aiSettling);
                    Run(frm, "DeleteLan", aiFree);
                    frm.Close();
                }
                Assert.Contains("O lançamento já tem relacionamento, não pode ser apagado.", boxes.Texts);
                // One receipt remains, and it is the settling one.
                Assert.Equal(1, env.Db.ExecuteScalar<int>("SELECT COUNT(*) FROM TBL_CtaLan WHERE TpDocPoc=2049"));
                Assert.Equal(aiSettling, env.Db.ExecuteScalar<long>("SELECT AI_Lct FROM TBL_CtaLan WHERE TpDocPoc=2049"));
            }
        }

        [Fact]
        public void ReceiptEditedFromTheListIsUnlinkedFromTheInvoiceAndSaved()
        {
            Action<Form> edit = f =>
            {
                // Inside the receipt's edit screen, the first iRight on grid row 0 is the step
                // expected to unlink the invoice. The header tab then gets reference R-7, and the
                // second iRight saves.
                Field<Resco.Controls.SmartGrid.SmartGrid>(f, "m_sg").ActiveRowIndex = 0;
                Bottom(f, "iRight");
                Field<Resco.Controls.CommonControls.TabControl>(f, "m_tbP").SelectedIndex = 0;
                Type(Field<ItemTextBox>(f, "m_idvHRef"), "R-7");
                Bottom(f, "iRight");
            };
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (MsgBoxCloser boxes = new MsgBoxCloser { Answer = DialogResult.Yes, OnDialog = edit })
            {
                long aiTerc = MasterData(env.Db);
                env.Db.ExecNonQuery("INSERT INTO TBL_TpDocPoc (TpDocPoc, Design, Flags) VALUES (1025, 'Faturas', 0);");
                env.Db.ExecNonQuery("INSERT INTO TBL_TpDocPoc (TpDocPoc, Design, Flags) VALUES (2049, 'Recibos', 0);");
                long aiFat, aiRec;
                using (DocCtaLan cc = new DocCtaLan(env.Db, DocCtaLan.Contex.User))
                {
                    cc.Load(DocBase.TIndex.TBLCtaLan_PK_AI_CtLan);
                    NewEntry(cc, 1025, aiTerc, 24.60m);
                    aiFat = cc.Insert().AI_Lct;
                    NewEntry(cc, 2049, aiTerc, 24.60m);
                    aiRec = cc.Insert().AI_Lct;
                    decimal rest = 0;
                    Assert.Equal(0, cc.RelacionaDocumento(aiFat, ref rest, false));
                }
                using (Form_DocCC_List frm = new Form_DocCC_List(Form_Base.Ctx.None, 0, 2049, "Recibos", false))
                {
                    frm.Show();
                    Run(frm, "EditLan", aiRec);
                    frm.Close();
                }
                Assert.Empty(boxes.Texts);
                Assert.Equal("R-7", env.Db.ExecuteScalar<string>("SELECT Ref FROM TBL_CtaLan WHERE AI_Lct=" + aiRec));
                // The invoice's SaldoDoc back at the full 24.60 shows the receipt no longer
                // settles it.
                Assert.Equal(24.60m, env.Db.ExecuteScalar<decimal>("SELECT SaldoDoc FROM TBL_CtaLan WHERE AI_Lct=" + aiFat));
            }
        }

        [Fact]
        public void ArticleFoundInTheListShowsItsUnitsAndAggregatesAndIsDeleted()
        {
            var opened = new System.Collections.Generic.List<string>();
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (MsgBoxCloser boxes = new MsgBoxCloser { Answer = DialogResult.Yes, OnDialog = f => { opened.Add(f.GetType().Name); f.Close(); } })
            {
                MasterData(env.Db);
                using (Form_Art frm = new Form_Art())
                {
                    frm.Show();
                    // Filtering on B2 and searching must leave a single row.
                    Field<TextBox>(frm, "m_tb_Filter").Text = "B2";
                    Run(frm, "Search", false);
                    var list = Field<Resco.Controls.AdvancedList.AdvancedList>(frm, "m_advL");
                    Assert.Single(list.DataRows);
                    list.ActiveRowIndex = 0;
                    foreach (string button in new[] { "m_BtnCellUnL", "m_BtnCellFlag" })
                        Run(frm, "m_advList_ButtonClick", null, new Resco.Controls.AdvancedList.CellEventArgs(list.DataRows[0], Field<Resco.Controls.AdvancedList.Cell>(frm, button), 0, 0));
                    Run(frm, "DeleteArtigo");
                    frm.Close();
                }
                Assert.Equal(new[] { "Form_UnL", "Form_ArtAgr" }, opened);
                Assert.Contains("Artigo apagado com sucesso.", boxes.Texts);
                // group_concat joins the remaining codes, so A1 must be the only one left.
                Assert.Equal("A1", env.Db.ExecuteScalar<string>("SELECT group_concat(CodArt) FROM TBL_Art"));
            }
        }

        [Fact]
        public void LocalCustomerCardOpensForEditingFromTheListAndIsSaved()
        {
            Form_Base.Ctx ctx = Form_Base.Ctx.None;
            Action<Form> edit = f =>
            {
                // finally closes the modal card even when a field lookup throws, so
                // OnCMCliFichaCompleta returns instead of leaving the test waiting.
                try
                {
                    ctx = ((Form_Terceiros_Edit)f).Context;
                    CtrlFichaCli ficha = Field<CtrlFichaCli>(f, "m_CtrlFichaCli");
                    Field<ItemTextBox>(ficha, "m_iName").Text = "Cliente Novo";
                    Bottom(f, "iRight");
                }
                finally { f.Close(); }
            };
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (MsgBoxCloser boxes = new MsgBoxCloser { OnDialog = edit })
            {
                MasterData(env.Db);
                using (Form_Terceiros list = new Form_Terceiros(Form_Base.Ctx.Pick))
                {
                    list.Show();
                    CtrlListCli ctrl = Field<CtrlListCli>(list, "m_CtrlListCli");
                    Field<Resco.Controls.AdvancedList.AdvancedList>(ctrl, "m_advList").ActiveRowIndex = 0;
                    Run(ctrl, "OnCMCliFichaCompleta", null, EventArgs.Empty);
                    // The list row shows the new name once the card has been saved and closed.
                    Assert.Equal("Cliente Novo", Field<Resco.Controls.AdvancedList.AdvancedList>(ctrl, "m_advList").DataRows[0]["Nome"]);
                    list.Close();
                }
                Assert.Equal(Form_Base.Ctx.Edit, ctx);
                Assert.Equal("Cliente Novo", env.Db.ExecuteScalar<string>("SELECT Nome FROM TBL_Terc"));
            }
        }

        [Fact]
        public void CustomerMovedUpInListMaintenanceTakesTheOtherPosition()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (MsgBoxCloser boxes = new MsgBoxCloser())
            {
                long first = MasterData(env.Db), second;
                using (DocTerc terc = new DocTerc(env.Db))
                {
                    terc.Load(DocBase.TIndex.TBLTerc_PK_AI_Terc);
                    terc.Create().Nome = "Segundo";
                    // A second customer is added. In list 7 it takes position 2, while
                    // MasterData's customer takes position 1.
                    second = terc.Insert(true).AI_Terc;
                }
                env.Db.ExecNonQuery("INSERT INTO ListTablCli (NrTabl, Flags, Design) VALUES (7, 0, 'Rota norte');");
                env.Db.ExecNonQuery("INSERT INTO ListCli (NrTabl, AI_Terc, Position) VALUES (7, " + first + ", 1);");
                env.Db.ExecNonQuery("INSERT INTO ListCli (NrTabl, AI_Terc, Position) VALUES (7, " + second + ", 2);");
                using (Form_Terceiros_ListaCli_Manutencao frm = new Form_Terceiros_ListaCli_Manutencao(7))
                {
                    frm.Show();
                    Field<Resco.Controls.AdvancedList.AdvancedList>(frm, "m_advList").ActiveRowIndex = 1;
                    // UP comes from the form's own nested enum. It is set as the toolbar selection
                    // and pressed through ItemEntered, as Bottom does for Form_Base.
                    Type up = frm.GetType().GetNestedType("TbarBottomItemIndex", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
                    Field<Resco.Controls.CommonControls.ToolbarControl>(frm, "m_ToolbarBottom").SelectedIndex = (int)Enum.Parse(up, "UP");
                    Run(frm, "m_ToolbarBottom_ItemEntered", null, EventArgs.Empty);
                    frm.Close();
                }
                // The two customers have swapped positions.
                Assert.Equal(1, env.Db.ExecuteScalar<int>("SELECT Position FROM ListCli WHERE AI_Terc=" + second));
                Assert.Equal(2, env.Db.ExecuteScalar<int>("SELECT Position FROM ListCli WHERE AI_Terc=" + first));
            }
        }

        [Fact]
        public void ArticleFoundFromTheDocumentLineIsEnteredInItsCode()
        {
            Action<Form> pick = f =>
            {
                var list = Field<Resco.Controls.AdvancedList.AdvancedList>(f, "m_advL");
                // Row 1 of the article browser is picked through a BtnSelect cell, and B2 is
                // expected there, after A1.
                list.ActiveRowIndex = 1;
                Run(f, "m_advList_ButtonClick", null, new Resco.Controls.AdvancedList.CellEventArgs(list.DataRows[1], new Resco.Controls.AdvancedList.Cell { Name = "BtnSelect" }, 1, 0));
            };
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (MsgBoxCloser boxes = new MsgBoxCloser { OnDialog = pick })
            {
                long aiTerc = MasterData(env.Db);
                using (Form_DocLan frm = new Form_DocLan(V001, 0, 0, aiTerc))
                {
                    Resco.Controls.SmartGrid.SmartGrid sg = NewLine(frm);
                    // The code cell's editor is opened first, because the picked code is expected
                    // in EditingTextBox.
                    sg.BeginEdit();
                    Run(frm, "m_cmnuL_FindArt_Click", null, EventArgs.Empty);
                    Assert.Equal("B2", sg.EditingTextBox.Text);
                    frm.Close();
                }
            }
        }

        [Fact]
        public void DiscountTypedInTheLineDetailIsSetOnTheLine()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (MsgBoxCloser boxes = new MsgBoxCloser())
            {
                long aiTerc = MasterData(env.Db);
                using (DocHdr hdr = new DocHdr(env.Db))
                {
                    TBLDocHdr.Record h = Invoice(env.Db, hdr, aiTerc);
                    using (DocLan lan = new DocLan(env.Db, hdr, h, hdr.TercRecord))
                    {
                        lan.Load(DocBase.TIndex.TBLDocLan_IX_AI_Doc, new object[] { h.AI_Doc }, new object[] { h.AI_Doc });
                        TBLDocLan.Record l = lan.First();
                        using (Form_LanDetail frm = new Form_LanDetail(lan, l, lan.ArtRecord, hdr))
                        {
                            frm.Show();
                            // The discount editor applies its value when left, so OnLeave is
                            // called after typing 10.
                            Control ed = Field<Control>(Field<ItemNumeric>(frm, "m_Descnt"), "m_editor");
                            ed.Text = "10";
                            Run(ed, "OnLeave", EventArgs.Empty);
                            frm.Close();
                        }
                        // The form is expected to write the discount to l, the same line record it
                        // was given.
                        Assert.Equal(10m, l.Descnt);

                        // Below 1%, on the line and on the header
                        l.Descnt = 0.5m;
                        Assert.Equal(0.5m, l.Descnt);
                        h.Descnt = 0.5m;
                        Assert.Equal(0.5m, h.Descnt);
                    }
                }
            }
        }

        [Fact]
        public void PaymentTermsPickedFromTheTableBrowserAreSavedOnTheCustomer()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (MsgBoxCloser boxes = new MsgBoxCloser { OnDialog = PickFirstRow })
            {
                // Payment terms 3, '30 dias', is expected as the browser's first row, which
                // PickFirstRow picks.
                env.Db.ExecNonQuery("INSERT INTO TBL_CPag (CPag, Design, DiasPag) VALUES (3, '30 dias', 30);");
                using (Form_Terceiros_Edit card = new Form_Terceiros_Edit())
                {
                    // The card opens as new, and Gravar saves it with the picked terms.
                    card.Context = Form_Base.Ctx.New;
                    card.Show();
                    CtrlFichaCli ficha = Field<CtrlFichaCli>(card, "m_CtrlFichaCli");
                    Field<ItemTextBox>(ficha, "m_iName").Text = "Mercearia";
                    // CPagLinkClick opens the table browser answered by PickFirstRow, and the link
                    // then shows the picked design.
                    Run(ficha, "CPagLinkClick", null, null);
                    Assert.Equal("30 dias", Field<ItemLink>(ficha, "m_iCPag").Text);
                    Assert.True(ficha.Gravar());
                    card.Close();
                }
                Assert.Equal((short)3, env.Db.ExecuteScalar<short>("SELECT CPag FROM TBL_Terc WHERE Nome='Mercearia'"));
            }
        }

        [Fact]
        public void StockConsolidatedFromItsScreenIsRebuiltFromTheDocuments()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (MsgBoxCloser boxes = new MsgBoxCloser { Answer = DialogResult.Yes })
            {
                long aiTerc = MasterData(env.Db);
                using (DocHdr hdr = new DocHdr(env.Db))
                    Invoice(env.Db, hdr, aiTerc);
                // Stock is overwritten with 7, so the rebuild has to replace it.
                env.Db.ExecNonQuery("UPDATE TBL_Art SET Qtd=7;");
                using (Form_Consolidacao frm = new Form_Consolidacao())
                    Call(frm, "StockControl");
                Assert.Equal(new[] { "A actualização de stock poderá demorar. Continuar?", "O stock foi actualizado com sucesso." }, boxes.Texts);
                // The rebuilt stock starts neither from 7 nor from 100: A1 ends at -4 and B2 at
                // -1, from the invoice alone.
                Assert.Equal(-4m, env.Db.ExecuteScalar<decimal>("SELECT Qtd FROM TBL_Art WHERE CodArt='A1'"));
                Assert.Equal(-1m, env.Db.ExecuteScalar<decimal>("SELECT Qtd FROM TBL_Art WHERE CodArt='B2'"));
            }
        }
    }
}
