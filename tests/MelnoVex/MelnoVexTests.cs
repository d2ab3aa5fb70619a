/*
 * Drives the inventory program's forms and database end to end against a shared back-office server
 * fixture, checking both the messages the user sees and the rows left behind. Each test starts
 * from inventory 1's items file, written by the constructor, and usually from a fresh database
 * built by NewDb or ImportInventory. The user's steps are then played by calling private handlers
 * through reflection, while callbacks answer any dialog form that opens. Helpers close their
 * connection before a form is built, and assertions afterwards reopen the database from the
 * registry path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using MelnoVex.BD;
using MelnoVex.Forms;
using Resco.Controls.SmartGrid;
using TaltaNorTests;
using TI_PDA.BD;
using TI_PDA.Util;
using Xunit;

namespace MelnoVexTests
{
    /// <summary>
    /// Tests in one xUnit collection run one at a time, so the registry values that NewDb and the
    /// screens write are not overwritten by another test mid-run.
    /// </summary>
    [Collection("BelsaVia registry")]
    public class MelnoVexTests : IClassFixture<BackOfficeServer>
    {
        /// <summary>
        /// xUnit creates one fixture for the whole class. Data names the folder the tests write XML
        /// files into, and Table reads back what a test posted.
        /// </summary>
        readonly BackOfficeServer m_srv;

        /// <summary>
        /// xUnit builds a new instance for every test, so InvItems.xml is rewritten each time and
        /// every test sees the same three articles. Their balances are 120, 40 and 7, and A002's
        /// unit CX2 holds 6.
        /// </summary>
        public MelnoVexTests(BackOfficeServer srv)
        {
            m_srv = srv;
            // inventory 1 of the stand-in: a plain article, one with logistic units, one with lots
            File.WriteAllText(Path.Combine(m_srv.Data, "InvItems.xml"),
                "<root><Inventario InvNr=\"1\"><SKULIST NrRecs=\"3\">"
                + "<SKU ID=\"1\" Code=\"A001\" Dsc=\"Água\" Prc=\"1.5\" Alt=\"0\" Ctr=\"0\"/>"
                + "<SKU ID=\"2\" Code=\"A002\" Dsc=\"Sumo\" Prc=\"2.75\" Alt=\"0\" Ctr=\"0\"><UnL><rec Code=\"CX2\" qty=\"6\"/></UnL></SKU>"
                + "<SKU ID=\"3\" Code=\"A003\" Dsc=\"Vinho\" Prc=\"5\" Alt=\"0\" Ctr=\"64\"/>"
                + "</SKULIST><INV><SKU ID=\"1\" bal=\"120\"/><SKU ID=\"2\" bal=\"40\"/><SKU ID=\"3\" bal=\"7\"/></INV></Inventario></root>");
        }

        /// <summary>The device settings of the inventory program and its database, created as Form_BD's Criar does.</summary>
        BDGest NewDb()
        {
            // Called before the registry value and the database, so the path given by
            // GetFullDBPath points into the new folder.
            TaltaNorTests.Device.NewDbFolder(m_srv);
            PDARegistry.SetRegistryValue("LicencaInv", "123456");
            BDGest db = new BDGest(PDARegistry.GetFullDBPath());
            // Each step returns 0 on success and must run in this order: create the file, open it,
            // then build the tables. The connection stays open and the caller must close it.
            Assert.Equal(0, db.CreateDB());
            Assert.Equal(0, db.OpenConnection());
            Assert.Equal(0, db.BuildTables());
            return db;
        }

        /// <summary>Answers the inventory number box of Form_Sync.ImportInventario.</summary>
        static Func<Form, bool> InputBox(decimal nr)
        {
            // Returns false for every form except Form_Input, which is left alone. For Form_Input
            // it sets the number and presses toolbar item 1.
            return f =>
            {
                if (f.Name != "Form_Input") return false;
                // The box's controls are private static fields of ShowInputBox, so they are read
                // with NonPublic | Static and GetValue(null), which takes no instance.
                Type t = typeof(TI_PDA.InputMsg.ShowInputBox);
                ((Resco.Controls.DetailView.ItemNumeric)t.GetField("ItemGeral", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).NumericValue = nr;
                ((Resco.Controls.CommonControls.ToolbarControl)t.GetField("m_tBarWinMenuTop", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).PerformClick(1);
                return true;
            };
        }

        /// <summary>Inventory 1 imported as ImportInventario does past its licence step: its items asked and parsed into the tables.</summary>
        BDGest ImportInventory()
        {
            BDGest db = NewDb();
            // Queries inventory 1 on Picking/SendInvItems, which answers from the InvItems.xml the
            // constructor wrote.
            string reply = Licensed.Send(new MelnoVex.Conn.ServerConnection(db), "Picking/SendInvItems", MelnoVex.Conn.ServerConnection.GetXMLQueryInventario(1));
            // The empty HndPbar handler lets the parse run without a progress bar. A result of 0
            // means all items reached TBL_RecInv.
            Assert.Equal(0, new MelnoVex.XML.XmlDownload(db, reply, 1) { HndPbar = (v, s) => { } }.DownloadDataToTBL("TBL_RecInv"));
            return db;
        }

        static object Call(object o, string method, params object[] args)
        {
            // Only non-public instance methods are found. A missing name gives a null method and a
            // NullReferenceException, and an exception thrown by the handler arrives wrapped in a
            // TargetInvocationException.
            return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>Types text into a column of the grid's insertion row, as the scanner or keyboard does.</summary>
        static void Type(Form frm, string column, string text)
        {
            // m_TIsg is the form's private count grid.
            TI_PDA.TI_Grid.TI_SmartGrid sg = Ui.Field<TI_PDA.TI_Grid.TI_SmartGrid>(frm, "m_TIsg");
            // The insertion row is the grid's last row, so the cell is taken at Rows.Count - 1 in
            // the named column.
            Cell cell = new Cell(sg, sg.Rows.Count - 1, sg.Columns[column].Index);
            // Runs the form's own edit handler with the new text, as a finished edit of that cell
            // would.
            Call(frm, "InsertIntotGrid", new TextBoxEditEventArgs(cell, "", text));
        }

        [Fact]
        public void StartOpensInventoryScreensOnlyWithADatabase()
        {
            // Only a database folder exists here, with no database, so the start screen has
            // nothing to open.
            TaltaNorTests.Device.NewDbFolder(m_srv);
            using (Form_Inicial frm = new Form_Inicial())
            {
                frm.Show();
                List<string> opened = new List<string>();
                // Records and closes every form that opens, so no dialog is left waiting.
                Func<Form, bool> rec = f => { opened.Add(f.GetType().Name); f.Close(); return true; };
                Action<string> click = name =>
                {
                    Control b = frm.Controls.Find("m_iBtn_" + name, true).Single();
                    // Controls have no public click method, so the protected OnClick is invoked.
                    // Single fails unless exactly one button carries that name.
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(b, new object[] { EventArgs.Empty });
                };
                List<string> msgs = Ui.Run(() => { click("Form_ListaInventarios"); click("Form_Sync"); click("Form_BD"); }, rec);
                // The inventory list and sync screens are both refused with the same message. Only
                // the database screen opens.
                Assert.Equal(new[] { "B.D. inexistente", "B.D. inexistente" }, msgs);
                Assert.Equal(new[] { "Form_BD" }, opened);

                // The connection is closed at once: the screens only need the database file to
                // exist.
                NewDb().CloseConnection();
                // with a database the start checks its version (CtrlDbVersion) without complaint
                using (Form_Inicial again = new Form_Inicial())
                    Assert.Empty(Ui.Run(() => again.Show()));
                // Cleared so that the next assertion sees only the forms opened after the database
                // was created.
                opened.Clear();
                msgs = Ui.Run(() => { click("Form_ListaInventarios"); click("Form_Artigos"); }, rec);
                Assert.Empty(msgs);
                Assert.Equal(new[] { "Form_ListaInventarios", "Form_Artigos" }, opened);
            }
        }

        [Fact]
        public void InventoryIsImportedAndItsNumberRefusedAgain()
        {
            BDGest db = ImportInventory();
            // One row per SKU of inventory 1.
            Assert.Equal(3, db.CountRowsTblRecInv(1));
            // CX2 is stored as a logistic unit with its quantity of 6 in QtdL.
            Assert.Equal(6, db.GetArtInfo("CX2").QtdL);
            FTBLRecInv line = db.GetRecInvInfo(1, 1);
            // Article 1's balance of 120 becomes its existing quantity. A negative NrLinha marks a
            // line not yet counted, which the reset test below also checks.
            Assert.Equal(120, line.Exist);
            Assert.True(line.NrLinha < 0);

            using (Form f = new Form())
            {
                f.Show();
                // Answers 1 in the number box, so the import meets an inventory that already
                // exists.
                List<string> msgs = Ui.Run(() => Form_Sync.ImportInventario(f, db), InputBox(1));
                Assert.Equal(new[] { "O inventário 1 já existe. Finalize e envie para o BelsaVia." }, msgs);
            }
            // The refusal leaves the three imported rows as they were.
            Assert.Equal(3, db.CountRowsTblRecInv(1));
            db.CloseConnection();
        }

        [Fact]
        public void TwoCountedLinesAndAnIrregularArticleAreSent()
        {
            // The connection is closed so the form can work on the database by itself.
            ImportInventory().CloseConnection();
            using (Form_RecInv frm = new Form_RecInv(1))
            {
                frm.Show();
                List<string> msgs = Ui.Run(() =>
                {
                    Type(frm, "CodArt", "A001");
                    Type(frm, "Qtd", "5");
                    Type(frm, "CodArt", "A001");   // counted again: added after confirming
                    Type(frm, "Qtd", "2");
                    Type(frm, "CodArt", "B777");   // unknown: recorded as irregular
                }, f =>
                {
                    if (!(f is Form_QtdObsIrrArt)) return false;
                    Ui.Field<Resco.Controls.DetailView.ItemTextBox>(f, "m_tBox_Qtd").Text = "3";
                    Ui.Field<Resco.Controls.DetailView.ItemTextBox>(f, "m_tBox_Obs").Text = "caixa solta";
                    Call(f, "ConfirmButton");
                    return true;
                });
                // Counting A001 a second time asks to update the quantity instead of adding a
                // line.
                Assert.Contains("Artigo [A001], actualizar Qtd?", msgs);
                Assert.Contains("Artigo [B777] desconhecido!\nInserir descrição do artigo e a quantidade?", msgs);

                // A new connection, since the one from ImportInventory was closed.
                BDGest db = new BDGest(PDARegistry.GetFullDBPath());
                db.OpenConnection();
                List<string> shown = new List<string>();
                // the uncounted articles are shown once before the send is confirmed
                msgs = Ui.Run(() => Form_Sync.SendInventario(frm, db, 1),
                    f => { shown.Add(f.GetType().Name + ":" + ((Form_Artigos)f).TipoPesquisa); return false; },
                    m => m.StartsWith("Existem artigos") && shown.Count == 0 ? DialogResult.Yes : DialogResult.No);
                // The list of uncounted articles opens exactly once, with search type 4.
                Assert.Equal(new[] { "Form_Artigos:4" }, shown);
                // The last question is the send confirmation, answered No, so the form posts
                // nothing and the count is sent by hand below.
                Assert.Equal("Tem a certeza que pretende enviar os artigos inventariados?", msgs.Last());
                // SendInventario past its licence step: the count's XML posted and the reply checked
                MelnoVex.Conn.ServerConnection sc = new MelnoVex.Conn.ServerConnection(db);
                // Builds the count XML for inventory 1 into strW.
                MelnoVex.XML.XmlInvent xml = new MelnoVex.XML.XmlInvent(db, 1, false, false) { HndPbar = (v, s) => { } };
                xml.CreateXmlInvent();
                // Posts to Picking/RecvInvCount, and CheckResponse must accept the server's reply
                // as OK.
                Assert.Equal("OK", Licensed.Call(sc, "CheckResponse", Licensed.Send(sc, "Picking/RecvInvCount", xml.strW.ToString())));
                db.CloseConnection();
            }

            // The posted count is looked up by its inventory number.
            XmlElement inv = (XmlElement)m_srv.Table("InvCount").SelectSingleNode("//root[@InvNr='1']");
            Assert.NotNull(inv);
            // known articles go by their ID, the irregular one with its code
            Assert.Equal(new[] { "1:7", "B777:3" },
                inv.SelectNodes("SKU").Cast<XmlElement>().Select(s => (s.GetAttribute("code") == "" ? s.GetAttribute("ID") : s.GetAttribute("code")) + ":" + s.GetAttribute("Qty")).OrderBy(s => s, StringComparer.Ordinal));
        }

        /// <summary>
        /// Writes into one of the form's private text items.
        /// </summary>
        static void SetText(Form f, string item, string text)
        {
            Ui.Field<Resco.Controls.DetailView.ItemTextBox>(f, item).Text = text;
        }

        [Fact]
        public void CountEntryWithLogisticUnitAlternativeQuantityAndAnAddedArticle()
        {
            BDGest db = ImportInventory();
            // Adds A008 and A009, neither of which is in inventory 1. Each insert must return 0.
            Assert.Equal(0, db.InsertIntoTblArt(new FTBLArt(8, "A008", "Com qtd. alternativa", 8, 1, 2)));
            Assert.Equal(0, db.InsertIntoTblArt(new FTBLArt(9, "A009", "Fora do inventário", 0, 1, 0)));
            // Closed so that Form_RecInv works on the database alone. The same object is reopened
            // at the end.
            db.CloseConnection();
            using (Form_RecInv frm = new Form_RecInv(1))
            {
                frm.Show();
                List<string> msgs = Ui.Run(() =>
                {
                    Type(frm, "CodArt", "CX2");    // logistic unit of A002: 2 boxes of 6 and 1 unit
                    Type(frm, "CodArt", "A009");   // not in the inventory: added after asking
                    Type(frm, "Qtd", "4");
                    Type(frm, "CodArt", "A008");   // added, then its quantity and alternative quantity
                }, f =>
                {
                    // Two full boxes of 6 plus one unit for CX2, and quantity 2 with alternative
                    // quantity 3 for A008. Any other form is left alone.
                    if (f is Form_UnL) { SetText(f, "m_tBox_NrEmbCpl", "2"); SetText(f, "m_tBox_NrUnid", "1"); }
                    else if (f is Form_QtdAlt) { SetText(f, "m_tBox_Qtd", "2"); SetText(f, "m_tBox_QtdAlt", "3"); }
                    else return false;
                    // from the message loop, so that the confirmation it asks is answered
                    f.BeginInvoke((Action)(() => Call(f, "ConfirmButton")));
                    return true;
                });
                // A009 is outside the inventory, so the form asks before adding it.
                Assert.Contains("Artigo A009 não está a ser inventariado.Adicionar ao inventário", msgs);
            }
            db.OpenConnection();
            FTBLRecInv unl = db.GetRecInvInfo(2, 1), added = db.GetRecInvInfo(9, 1), alt = db.GetRecInvInfo(8, 1);
            // CX2 resolves to article 2: 2 × 6 + 1 = 13, and the line now counts as counted.
            Assert.Equal(13, unl.Qtd);
            Assert.True(unl.NrLinha > 0);
            // A009 was added as a counted line with its typed quantity of 4.
            Assert.Equal(4, added.Qtd);
            Assert.True(added.NrLinha > 0);
            Assert.Equal(new[] { 2.0, 3.0 }, new[] { alt.Qtd, alt.QtdAlt });
            db.CloseConnection();
        }

        [Fact]
        public void InventoryWithAnUnknownArticleIsCancelledAndNotReportedDone()
        {
            BDGest db = NewDb();
            // The INV list names article 9, which is missing from SKULIST.
            string reply = "<root rc=\"0\"><SKULIST NrRecs=\"1\"><SKU ID=\"1\" Code=\"A001\" Dsc=\"Água\" Prc=\"1.5\" Alt=\"0\" Ctr=\"0\"/></SKULIST>"
                + "<INV><SKU ID=\"1\" bal=\"120\"/><SKU ID=\"9\" bal=\"5\"/></INV></root>";
            int r = 0;
            // The result is captured in r so it can be checked after the run.
            List<string> msgs = Ui.Run(() => r = new MelnoVex.XML.XmlDownload(db, reply, 1) { HndPbar = (v, s) => { } }.DownloadDataToTBL("TBL_RecInv"));
            // The unknown article is reported, the download fails, and no row of inventory 1 is
            // kept, including A001's.
            Assert.NotEmpty(msgs);
            Assert.NotEqual(0, r);
            Assert.Equal(0, db.CountRowsTblRecInv(1));
            // an empty root is no error, but an error attribute on it is
            msgs = Ui.Run(() => r = new MelnoVex.XML.XmlDownload(db, "<root err=\"Inventário inexistente\"/>", 1) { HndPbar = (v, s) => { } }.DownloadDataToTBL("TBL_RecInv"));
            // The server's err text follows the fixed prefix, and the result is -1.
            Assert.Equal(new[] { "Erro devolvido pelo servidor. Inventário inexistente" }, msgs);
            Assert.Equal(-1, r);
            db.CloseConnection();
        }

        [Fact]
        public void InventoryImportFromTheSyncScreenStopsAtTheLicenceRefusal()
        {
            NewDb().CloseConnection();
            using (Form_Sync frm = new Form_Sync())
            {
                frm.Show();
                // Selects shortcut 1 of group 0, the same (group, shortcut) order the database
                // test's pick uses. The number box is answered with 1.
                List<string> msgs = Ui.Run(() => Call(frm, "m_OSBar_Sync_ShortcutEntered", frm, new Resco.Controls.OutlookControls.SelectedIndexChangedEventArgs(0, 1)), InputBox(1));
                // The import is confirmed first and then stops at the licence refusal.
                Assert.Equal(new[] { "Importar Inventário?", "Licença não registada no servidor" }, msgs);
            }
            BDGest db = new BDGest(PDARegistry.GetFullDBPath());
            db.OpenConnection();
            // Nothing of inventory 1 reached the database.
            Assert.False(db.ExisteInventario(1));
            db.CloseConnection();
        }

        [Fact]
        public void InventoryListDeletesAnInventory()
        {
            ImportInventory().CloseConnection();
            using (Form_ListaInventarios frm = new Form_ListaInventarios())
            {
                frm.Show();
                Resco.Controls.AdvancedList.AdvancedList list = Ui.Field<Resco.Controls.AdvancedList.AdvancedList>(frm, "m_advanceList");
                // The one imported inventory is listed.
                Assert.Single(list.DataRows);

                // Takes the delete cell from the first template that has one. Templates without it
                // give null and are skipped.
                Resco.Controls.AdvancedList.Cell del = list.Templates.Cast<Resco.Controls.AdvancedList.RowTemplate>()
                    .Select(t => t.CellTemplates["BtnCellApagar"]).First(c => c != null);
                // Presses delete on the first listed row.
                List<string> msgs = Ui.Run(() => Call(frm, "m_advanceList_ButtonClick", list, new Resco.Controls.AdvancedList.CellEventArgs(list.DataRows[0], del, 0, 0)));
                Assert.Equal(new[] { "Tem a certeza que pretende remover o Inventário nº 1?", "Nº de Inventário removido." }, msgs);
                // The row disappears from the list once the removal is confirmed.
                Assert.Empty(list.DataRows);
            }
        }

        [Fact]
        public void ArticlesAreImportedWithTheirUnits()
        {
            // Two articles; P021 has a logistic unit SC21 of 10.
            File.WriteAllText(Path.Combine(m_srv.Data, "PickArtigos.xml"),
                "<root><SKU ID=\"21\" Code=\"P021\" Dsc=\"Farinha\" Prc=\"0.9\" Alt=\"0\" Ctr=\"0\"><UnL><rec Code=\"SC21\" qty=\"10\"/></UnL></SKU>"
                + "<SKU ID=\"22\" Code=\"P022\" Dsc=\"Açúcar\" Prc=\"1.1\" Alt=\"0\" Ctr=\"0\"/></root>");
            BDGest db = NewDb();
            // ImportTBLArtigos past its licence step
            MelnoVex.Conn.ServerConnection sc = new MelnoVex.Conn.ServerConnection(db);
            // The article query is private to ServerConnection and is called with 0.
            string reply = Licensed.Send(sc, "Picking/SendSkuList", (string)Licensed.Call(sc, "GetXMLQueryArtigos", 0));
            // No inventory number is given here, so the reply is parsed into the article table.
            Assert.Equal(0, new MelnoVex.XML.XmlDownload(db, reply) { HndPbar = (v, s) => { } }.DownloadDataToTBL("TBL_Artigos"));
            Assert.Equal("Açúcar", db.GetArtInfoCod("P022").Design);
            // The unit is stored with its quantity, just as in the inventory import.
            Assert.Equal(10, db.GetArtInfo("SC21").QtdL);
            db.CloseConnection();
        }

        [Fact]
        public void DatabaseScreenCleansInventoriesBeforeArticlesDestroysAndCreates()
        {
            ImportInventory().CloseConnection();
            using (Form_BD frm = new Form_BD())
            {
                frm.Show();
                Resco.Controls.OutlookControls.OutlookShortcutBar bar = Ui.Field<Resco.Controls.OutlookControls.OutlookShortcutBar>(frm, "m_shortCutBar_BD");
                Action<string> pick = name =>
                {
                    // Fires the handler for every shortcut with that name in any group, passing
                    // its group and position. A missing name does nothing.
                    for (int g = 0; g < bar.Groups.Count; g++)
                        for (int i = 0; i < bar.Groups[g].Shortcuts.Count; i++)
                            if (bar.Groups[g].Shortcuts[i].Name == name)
                                Call(frm, "m_OSBar_BD_ShortcutEntered", bar, new Resco.Controls.OutlookControls.SelectedIndexChangedEventArgs(g, i));
                };
                List<string> info = new List<string>();
                List<string> msgs = Ui.Run(() =>
                {
                    pick("m_shcut_Artigos");   // refused: an inventory exists
                    // Inventories are removed first, so the second attempt on the articles is
                    // accepted.
                    pick("m_shcut_Inv");
                    pick("m_shcut_Artigos");
                    pick("m_shortcut_Info");
                    pick("m_shortcut_Destruir");
                    pick("m_shortcut_Criar");
                }, f => { info.Add(f.GetType().Name); f.Close(); return true; });
                Assert.StartsWith("Inventário existente!", msgs[0]);
                Assert.Contains("Inventário(s) removido(s).", msgs);
                Assert.Contains("Artigos removidos.", msgs);
                Assert.Equal(new[] { "Form_InfoDB" }, info);
                // Destroying and then creating the database are the last two messages.
                Assert.Equal(new[] { "B.D. removida", "B.D. criada" }, msgs.Skip(msgs.Count - 2));
            }
            BDGest db = new BDGest(PDARegistry.GetFullDBPath());
            // The newly created database opens and holds no inventory rows.
            Assert.Equal(0, db.OpenConnection());
            Assert.Equal(0, db.CountRowsTblRecInv());
            db.CloseConnection();
        }

        [Fact]
        public void ConfigIsSaved()
        {
            NewDb().CloseConnection();
            using (Form_Config frm = new Form_Config())
            {
                frm.Show();
                Resco.Controls.DetailView.DetailView dv = Ui.Field<Resco.Controls.DetailView.DetailView>(frm, "m_dtViewCfg");
                // Sets the device name item before saving.
                dv.Items["m_DeviceName"].Text = "PDA7";
                Resco.Controls.CommonControls.ToolbarControl bar = Ui.Field<Resco.Controls.CommonControls.ToolbarControl>(frm, "m_tBarWinMenuBottom");
                // The save button is found by its item name rather than a fixed index.
                Ui.Run(() => bar.PerformClick(PDAToolBar.GetItemIndex(bar, "m_tBarItem_Save")));
                // The name typed on the screen is now the one read back from the registry.
                Assert.Equal("PDA7", PDARegistry.GetDeviceName(false));
            }
        }

        [Fact]
        public void CountOfALineIsReset()
        {
            ImportInventory().CloseConnection();
            using (Form_RecInv frm = new Form_RecInv(1))
            {
                frm.Show();
                List<string> msgs = Ui.Run(() =>
                {
                    Type(frm, "CodArt", "A001");
                    Type(frm, "Qtd", "5");
                    TI_PDA.TI_Grid.TI_SmartGrid sg = Ui.Field<TI_PDA.TI_Grid.TI_SmartGrid>(frm, "m_TIsg");
                    // Searches every row except the insertion row. Single fails unless A001
                    // appears exactly once.
                    int row = Enumerable.Range(0, sg.Rows.Count - 1).Single(r => Convert.ToString(sg.Rows[r]["CodArt"]) == "A001");
                    // Activates the row so the context-menu action applies to it.
                    sg.ActivateCell(row, sg.Columns["CodArt"].Index);
                    Call(frm, "m_cmnu_AnularContagem_Click", frm, EventArgs.Empty);
                });
                Assert.Equal(new[] { "Tem a certeza que pretende anular a contagem do registo?" }, msgs);
            }
            BDGest db = new BDGest(PDARegistry.GetFullDBPath());
            db.OpenConnection();
            FTBLRecInv line = db.GetRecInvInfo(1, 1);
            // Resetting returns the line to uncounted: negative NrLinha and quantity 0. No count
            // remains for inventory 1.
            Assert.True(line.NrLinha < 0);
            Assert.Equal(0, line.Qtd);
            Assert.False(db.ExisteContagem(1));
            db.CloseConnection();
        }

        [Fact]
        public void ArticlesAreFoundByNameWithTheirLogisticUnits()
        {
            ImportInventory().CloseConnection();
            using (Form_Artigos frm = new Form_Artigos(true, "Nome"))
            {
                frm.Show();
                // "Sumo" is A002's description, so the name search should return A002 alone.
                Ui.Field<TextBox>(frm, "m_tBoxFilter").Text = "Sumo";
                Resco.Controls.AdvancedList.AdvancedList list = Ui.Field<Resco.Controls.AdvancedList.AdvancedList>(frm, "m_advanceList");
                List<string> units = new List<string>();
                List<string> msgs = Ui.Run(() =>
                {
                    Call(frm, "m_btn_search_Click", frm, EventArgs.Empty);
                    Assert.Equal(new[] { "A002" }, list.DataRows.Cast<Resco.Controls.AdvancedList.Row>().Select(r => r["CodArt"].ToString()));
                    // Takes the logistic-unit button from the template picked by
                    // TemplateType.SearchSelected.
                    Resco.Controls.AdvancedList.Cell unl = list.Templates[(int)MelnoVex.TemplateType.SearchSelected].CellTemplates["ButtonCellUnL"];
                    Call(frm, "m_advanceList_ButtonClick", list, new Resco.Controls.AdvancedList.CellEventArgs(list.DataRows[0], unl, 0, 0));
                }, f =>
                {
                    // Records each unit as code:quantity from the dialog's list, then closes it.
                    units.AddRange(Ui.Field<Resco.Controls.AdvancedList.AdvancedList>(f, "m_advanceList").DataRows.Cast<Resco.Controls.AdvancedList.Row>().Select(r => r["CodUnL"] + ":" + r["QtdL"]));
                    f.Close();
                    return true;
                });
                Assert.Empty(msgs);
                // A002's only unit, CX2 of 6.
                Assert.Equal(new[] { "CX2:6" }, units);
            }
        }

        [Fact]
        public void LotsOfALineAreCounted()
        {
            ImportInventory().CloseConnection();
            using (Form_RecInv frm = new Form_RecInv(1))
            {
                frm.Show();
                // Typing A003 opens the line-detail form for lots. Any other form is left alone.
                List<string> msgs = Ui.Run(() => Type(frm, "CodArt", "A003"), f =>
                {
                    if (!(f is Form_AgrLinha)) return false;
                    // Queued so the typing runs from the dialog's own message loop and not inside
                    // this callback.
                    f.BeginInvoke((Action)(() =>
                    {
                        Type(f, "Lote", "LT1");
                        // Enter at the end of the line, as the grid's keyboard handling marks it
                        typeof(TI_PDA.TI_Grid.TI_SmartGrid).GetField("m_EndLineEdit", BindingFlags.NonPublic | BindingFlags.Instance)
                            .SetValue(Ui.Field<TI_PDA.TI_Grid.TI_SmartGrid>(f, "m_TIsg"), true);
                        Type(f, "Qtd", "3");
                        // Closing the dialog hands control back to the count form.
                        f.Close();
                    }));
                    return true;
                });
                Assert.Empty(msgs);
            }
            BDGest db = new BDGest(PDARegistry.GetFullDBPath());
            db.OpenConnection();
            FTBLRecInv line = db.GetRecInvInfo(3, 1);
            // The line takes the 3 counted in lot LT1 and becomes counted.
            Assert.Equal(3, line.Qtd);
            Assert.True(line.NrLinha > 0);
            // The lot row is found by the line's AI_Inv key and the lot code.
            FTBLDtInv lot = db.GetRecDtInvInfo_Lote(line.AI_Inv, "LT1");
            Assert.Equal(3, lot.Qtd);
            Assert.True(lot.NrDt > 0);
            db.CloseConnection();
        }

        [Fact]
        public void ConnectionTestRefusesAnOlderServer()
        {
            NewDb().CloseConnection();
            string versao = Path.Combine(m_srv.Data, "Versao.xml");
            using (Form_Config frm = new Form_Config())
            {
                frm.Show();
                try
                {
                    // Writes an older server version for the connection test to read.
                    File.WriteAllText(versao, "<root versao=\"7400000\"/>");
                    List<string> msgs = Ui.Run(() => Call(frm, "m_TestConn_Clicked", frm, null));
                    Assert.StartsWith("Esta versão da aplicação não é suportada em versões do BelsaVia inferiores a ", msgs.Last());
                }
                finally { File.WriteAllText(versao, "<root versao=\"8200000\"/>"); }
                // With the restored version the same test reports success.
                Assert.Equal("Ligação OK", Ui.Run(() => Call(frm, "m_TestConn_Clicked", frm, null)).Last());
            }
        }

        [Fact]
        public void ArticleSearchedFromTheCountIsTypedIn()
        {
            ImportInventory().CloseConnection();
            using (Form_RecInv frm = new Form_RecInv(1))
            {
                frm.Show();
                TI_PDA.TI_Grid.TI_SmartGrid grid = Ui.Field<TI_PDA.TI_Grid.TI_SmartGrid>(frm, "m_TIsg");
                List<string> shown = new List<string>();
                // Under Xvfb keys go to the window under the pointer, and no window manager gives the
                // form its focus back after the dialog: the test does both, as the device's screen would
                Cursor.Position = frm.PointToScreen(System.Drawing.Point.Empty);
                Assert.Empty(Ui.Run(() =>
                {
                    // Opens the article search from the count screen's context menu.
                    Call(frm, "m_cmnu_Consult_Click", frm, EventArgs.Empty);
                    // the simulated ENTER (through the X server) confirms the code
                    frm.ActiveControl.Focus();
                    // Waits up to 40 × 50 ms, about 2 s, pumping messages, until the active column
                    // leaves CodArt, which shows the code was accepted.
                    for (int i = 0; i < 40 && grid.ActiveColumnIndex == grid.Columns["CodArt"].Index; i++) { System.Threading.Thread.Sleep(50); Application.DoEvents(); }
                }, f =>
                {
                    Form_Artigos a = (Form_Artigos)f;
                    Resco.Controls.AdvancedList.AdvancedList list = Ui.Field<Resco.Controls.AdvancedList.AdvancedList>(a, "m_advanceList");
                    shown.AddRange(list.DataRows.Cast<Resco.Controls.AdvancedList.Row>().Select(r => r["CodArt"].ToString()));
                    Resco.Controls.AdvancedList.Cell sel = list.Templates[(int)MelnoVex.TemplateType.SearchSelected].CellTemplates["m_BtnSelPesq"];
                    // The row index comes from the list of shown codes, which was read from
                    // DataRows in the same order, so A002's own row is selected.
                    Call(a, "m_advanceList_ButtonClick", list, new Resco.Controls.AdvancedList.CellEventArgs(list.DataRows[shown.IndexOf("A002")], sel, 0, 0));
                    return true;
                }));
                // Without a filter the search lists all three articles of inventory 1.
                Assert.Equal(new[] { "A001", "A002", "A003" }, shown.OrderBy(c => c));
                Assert.Empty(Ui.Run(() => Type(frm, "Qtd", "2")));
            }
            BDGest db = new BDGest(PDARegistry.GetFullDBPath());
            db.OpenConnection();
            Assert.Equal(2, db.GetRecInvInfo(2, 1).Qtd);
            db.CloseConnection();
        }
    }
}
