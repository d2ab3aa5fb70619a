/*
 * Drives the Documents tab of the QUAVADEX screens end to end. Each test starts a Ui whose timer
 * answers modal forms and a logged-in Form_Main, plus the back-office server when one is needed,
 * imports tables, and adds a document type with DocType so its shortcut appears. Handlers go into
 * ui.Dialogs before Ui.Tap, because the tap opens the document list modally and the nested screens
 * (list, header, lines, article) all run inside that call. Each handler fires when its form is
 * shown. Results are read from database tables or from the XML the server keeps.
 */
extern alias QUAVADEX013;
using System;
using System.Linq;
using System.Reflection;
using Resco.Controls.AdvancedList;
using System.Windows.Forms;
using Column = Resco.Controls.SmartGrid.Column;
using Xunit;
using PDARegistry = QUAVADEX013::RALTAREL.Util.PDARegistry;
using QUAVADEX013::QUAVADEX.Forms;
using QUAVADEX013::QUAVADEX.Ctrl;
using RALTAREL.BD;
using RALTAREL.BD.TBL;
using RALTAREL.Docum;

namespace QuavadexTests;

/// <summary>The Documents tab: list per type, new document, lines, sending.</summary>
[Collection("QUAVADEX")]
public class QuavadexDocumentTests
{
    /// <summary>A document type of the given series (e.g. S001), then the Documents tab reloaded.</summary>
    internal static CtrlSCutBarDocumentos DocType(Form_Main main, string serie, bool signed = false, Action<TpDocRec> flags = null)
    {
        // The record is filled before Insert; flags runs last, so a test can set extra options on
        // top of the series code, name and signature flag.
        using (CTipoDoc tp = new CTipoDoc(main.DB))
        {
            tp.Record = tp.CreateRecord();
            tp.Record.TpDoc = Docum.Code(serie);
            tp.Record.Design = "Documento " + serie;
            tp.Record.SetSuportHandDigitalSign(signed);
            if (flags != null) flags(tp.Record);
            Assert.True(tp.Insert(), tp.GetLastError());
        }
        // Init runs after the insert so the bar lists the new series, which tests then tap by that
        // name; Single throws if the tab or its bar is missing or doubled.
        CtrlSCutBarDocumentos bar = main.Tabs.TabPages.Cast<TabPage>().Single(p => p.Text == "Documentos").Controls.OfType<CtrlSCutBarDocumentos>().Single();
        bar.Init(main.DB, main.User);
        return bar;
    }

    /// <summary>A line typed in the lines grid of Form_Doc: article code, quantity, then the end cell that saves it.</summary>
    internal static void Line(CtrlLancamento lan, string code, string qty)
    {
        // Column positions are read from the control's private column fields, so the method
        // follows the grid if its columns move.
        CtrlSmartGrid g = lan.m_CtrlSmartGrid;
        int cod = Ui.Field<Column>(lan, "m_colCodArt").Index, qtd = Ui.Field<Column>(lan, "m_colQtd").Index, end = Ui.Field<Column>(lan, "m_colEnd").Index;
        // Each line is typed into the grid's last row, where a new line starts.
        int r = g.Rows.Count - 1;
        // Activating a cell opens its editing box, and moving to another cell commits the text
        // typed before, so the order code, quantity, end matters; the end cell is what saves the
        // line.
        g.ActivateCell(r, cod);
        g.EditingTextBox.Text = code;
        g.ActivateCell(r, qtd);
        // With null, the quantity cell keeps whatever the screen put there, as when the
        // logistic-unit dialog fills it.
        if (qty != null) g.EditingTextBox.Text = qty;
        g.ActivateCell(r, end);
    }

    /// <summary>
    /// The documents of a type sent as the list's send buttons send them once Sincronize.DeveiceRegister has passed (the
    /// stand-in refuses it): each one through Sincronize.SendDocumento.
    /// </summary>
    internal static void Send(Form_Main main, string serie)
    {
        using (CTipoDoc tp = new CTipoDoc(main.DB))
        {
            Assert.True(tp.Get(Docum.Code(serie)));
            // Every document of the type is read; each one not marked deleted must send with
            // result 0, and a deleted one is skipped so it never reaches the server.
            using (CDocumento doc = new CDocumento(tp.Record, main.DB))
                while (doc.Read())
                    if (doc.Record.Deleted == 0)
                        Assert.Equal(0, new QUAVADEX013::QUAVADEX_Conn.Sincronize(main.DB).SendDocumento(doc));
        }
    }

    [Fact]
    public void DocumentCreatedWithTwoLinesAndSentReachesBackOffice()
    {
        using (QuavadexBackOffice bo = new QuavadexBackOffice())
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            QuavadexSyncTests.Import(main, "Artigos");
            CtrlSCutBarDocumentos bar = DocType(main, "S001");
            // -1 shows that the list handler never ran.
            int lines = -1;
            // Press opens Form_Doc modally and returns only after its handler has typed both lines
            // and closed it, so the count taken next already holds them.
            ui.Dialogs[typeof(Form_DocList)] = f =>
            {
                Ui.Press(f, 0);     // novo documento
                lines = QuavadexSyncTests.Count("TBL_DocLan");
                f.Close();
            };
            ui.Dialogs[typeof(Form_Doc)] = f =>
            {
                CtrlLancamento lan = Ui.Find<CtrlLancamento>(f);
                Line(lan, "A001", "2");
                Line(lan, "A002", "3");
                f.Close();
            };
            Ui.Tap(bar, "S001");
            Send(main, "S001");

            Assert.Equal(2, lines);
            Assert.Equal(0, QuavadexSyncTests.Count("TBL_DocFch"));     // enviado, sai do terminal
            string sent = bo.Text("PickList");
            Assert.Contains("<Picking Doc=\"S001\"", sent);
            // Quantities 2 and 3 arrive with three decimals, as 2.000 and 3.000.
            Assert.Contains("<SKU ID=\"1\" Qty=\"2.000\"", sent);
            Assert.Contains("<SKU ID=\"2\" Qty=\"3.000\"", sent);
        }
    }

    static void RowButton(Form list, int row, string button)
    {
        CtrlAdvListDoc ctrl = Ui.Find<CtrlAdvListDoc>(list);
        AdvancedList l = Ui.Find<AdvancedList>(ctrl);
        // The list's private ButtonClick delegate is read and called directly with the row and the
        // button cell from the list control's field, the call a tap on that row's button raises;
        // with no subscriber the field is null and the call throws.
        var h = (ButtonEventHandler)typeof(AdvancedList).GetField("ButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(l);
        h(l, new CellEventArgs(l.DataRows[row], Ui.Field<Cell>(ctrl, button), row, 0));
    }

    [Fact]
    public void OneDocumentDeletedFromTheListTheOtherSent()
    {
        using (QuavadexBackOffice bo = new QuavadexBackOffice())
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            QuavadexSyncTests.Import(main, "Artigos");
            CtrlSCutBarDocumentos bar = DocType(main, "S002");
            int listed = -1;
            ui.Dialogs[typeof(Form_DocList)] = f =>
            {
                // Two presses create two documents, each opening Form_Doc, whose handler adds one
                // A001 line; the list then shows both before row 0 is deleted.
                Ui.Press(f, 0);
                Ui.Press(f, 0);
                listed = Ui.Find<AdvancedList>(f).DataRows.Count;
                RowButton(f, 0, "m_btn_Delete");
                f.Close();
            };
            ui.Dialogs[typeof(Form_Doc)] = f => { Line(Ui.Find<CtrlLancamento>(f), "A001", "1"); f.Close(); };
            Ui.Tap(bar, "S002");
            Send(main, "S002");

            Assert.Equal(2, listed);
            Assert.Equal(0, QuavadexSyncTests.Count("TBL_DocFch"));
            // A single Picking for S002 shows the deleted document was not sent, and LastNr above
            // zero shows the type's numbering moved on.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(bo.Text("PickList"), "<Picking Doc=\"S002\""));
            using (CTipoDoc tp = new CTipoDoc(main.DB))
            {
                Assert.True(tp.Get(Docum.Code("S002")));
                Assert.True(tp.Record.LastNr > 0);
            }
        }
    }

    [Fact]
    public void LogisticUnitLineCountsItsUnitsAndLineDeleted()
    {
        using (QuavadexBackOffice bo = new QuavadexBackOffice())
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            QuavadexSyncTests.Import(main, "Artigos");   // A001 tem a unidade logística CX de 6
            CtrlSCutBarDocumentos bar = DocType(main, "S003");
            ui.Dialogs[typeof(Form_DocList)] = f => { Ui.Press(f, 0); f.Close(); };
            // No Close here: pressing the left item must close the unit dialog itself, or Ui fails
            // the test because the form is left open.
            ui.Dialogs[typeof(Form_UnLLanc)] = f => { ((Form_UnLLanc)f).Unidades = 2; Ui.Press(f, 0); };
            ui.Dialogs[typeof(Form_Doc)] = f =>
            {
                CtrlLancamento lan = Ui.Find<CtrlLancamento>(f);
                // The unit code CX with no quantity opens the unit dialog, and 2 units of 6 give
                // the line quantity 12 checked below.
                Line(lan, "CX", null);
                Line(lan, "A002", "3");
                // Row 1 is the A002 line; activating its code cell selects it, so the delete menu
                // removes that line and leaves only the CX one.
                lan.m_CtrlSmartGrid.ActivateCell(1, Ui.Field<Column>(lan, "m_colCodArt").Index);
                Ui.Field<MenuItem>(f, "m_cmnuL_Delete").PerformClick();
                f.Close();
            };
            Ui.Tap(bar, "S003");

            using (LanRecSet lans = new LanRecSet(main.DB, "IX_AI_Doc"))
            {
                Assert.True(lans.First());
                Assert.Equal(12, lans.Record.Qtd);
                Assert.False(lans.Next());
            }
        }
    }

    [Fact]
    public void UnknownCodeCreatesTheArticleAndItsLine()
    {
        // No back-office server is started, as this test neither imports nor sends.
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            CtrlSCutBarDocumentos bar = DocType(main, "S004");
            ui.Dialogs[typeof(Form_DocList)] = f => { Ui.Press(f, 0); f.Close(); };
            // No articles are imported, so Z999 is unknown and opens the article form; the handler
            // names it, types 23 into m_TxIVA and saves with the left item before the line is
            // stored.
            ui.Dialogs[typeof(Form_ArtigoDetail)] = f =>
            {
                Ui.Type(f, "m_Design", "Artigo novo");
                Ui.Type(f, "m_TxIVA", 23);
                Ui.Press(f, 0);
                f.Close();
            };
            ui.Dialogs[typeof(Form_Doc)] = f => { Line(Ui.Find<CtrlLancamento>(f), "Z999", "4"); f.Close(); };
            Ui.Tap(bar, "S004");

            Assert.Contains("O artigo foi criado.", ui.Messages);
            using (CArtigo art = new CArtigo(main.DB, "IX_CodArt"))
            {
                Assert.True(art.Get("Z999"));
                Assert.Equal("Artigo novo", art.Record.Design);
                using (LanRecSet lans = new LanRecSet(main.DB, "IX_AI_Doc"))
                {
                    // The collected messages serve as failure text, showing why no line was saved.
                    Assert.True(lans.First(), string.Join(" | ", ui.Messages));
                    Assert.Equal(art.Record.AI_Art, lans.Record.AI_Art);
                    Assert.Equal(4, lans.Record.Qtd);
                }
            }
        }
    }

    /// <summary>The header screen of a new document: the third party picked from its list (first row), then "Criar doc.".</summary>
    internal static void Header(Ui ui, Action<long> picked)
    {
        // Clicking m_dvHiTerc opens the third-party list modally, so the Press that creates the
        // document runs only after the list handler has picked and the list has closed.
        ui.Dialogs[typeof(Form_DocHeaderDetail)] = f => { Ui.Click(f, "m_dvHiTerc"); Ui.Press(f, 0); };
        ui.Dialogs[typeof(Form_ListTableData)] = f =>
        {
            CtrlAdvListTableData ctrl = Ui.Find<CtrlAdvListTableData>(f);
            AdvancedList l = Ui.Find<AdvancedList>(ctrl);
            // Row 0 is made active and its AI_Terc handed to picked before the pick button's
            // handler is raised; this handler does not close the list, so the pick itself must.
            l.ActiveRowIndex = 0;
            picked(Convert.ToInt64(l.DataRows[0]["AI_Terc"]));
            var h = (ButtonEventHandler)typeof(AdvancedList).GetField("ButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(l);
            h(l, new CellEventArgs(l.DataRows[0], Ui.Field<Cell>(ctrl, "m_Btn_PickTerc"), 0, 0));
        };
    }

    [Fact]
    public void OrderThroughHeaderWithPickedThirdParty()
    {
        using (QuavadexBackOffice bo = new QuavadexBackOffice())
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            QuavadexSyncTests.Import(main, "Artigos");
            QuavadexSyncTests.Import(main, "Terceiros");
            CtrlSCutBarDocumentos bar = DocType(main, "C001");     // encomenda de cliente: passa pelo cabeçalho
            long picked = 0;
            ui.Dialogs[typeof(Form_DocList)] = f => { Ui.Press(f, 0); f.Close(); };
            Header(ui, ai => picked = ai);
            ui.Dialogs[typeof(Form_Doc)] = f => { Line(Ui.Find<CtrlLancamento>(f), "A001", "2"); f.Close(); };
            Ui.Tap(bar, "C001");

            using (DocFchRecSet docs = new DocFchRecSet(main.DB, "PK_TBL_DocFch"))
            {
                Assert.True(docs.First(), string.Join(" | ", ui.Messages));
                // A positive value proves the list handler ran, and it must match the third party
                // saved on the document.
                Assert.True(picked > 0);
                Assert.Equal(picked, docs.Record.AI_Terc);
                Assert.True(docs.HasLancamento());
            }
        }
    }

    [Fact]
    public void SignatureSavedWithTheDocument()
    {
        using (QuavadexBackOffice bo = new QuavadexBackOffice())
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            QuavadexSyncTests.Import(main, "Artigos");
            QuavadexSyncTests.Import(main, "Terceiros");
            // The type is created with signature support, and the save menu is clicked before
            // closing; the test then expects the message and a non-empty HandSignImage.
            CtrlSCutBarDocumentos bar = DocType(main, "C002", true);
            ui.Dialogs[typeof(Form_DocList)] = f => { Ui.Press(f, 0); f.Close(); };
            Header(ui, ai => { });
            ui.Dialogs[typeof(Form_Doc)] = f =>
            {
                Line(Ui.Find<CtrlLancamento>(f), "A001", "1");
                Ui.Field<MenuItem>(f, "m_cmnuS_Save").PerformClick();
                f.Close();
            };
            Ui.Tap(bar, "C002");

            Assert.Contains("A assinatura foi actualizada.", ui.Messages);
            using (DocFchRecSet docs = new DocFchRecSet(main.DB, "PK_TBL_DocFch"))
            {
                Assert.True(docs.First());
                Assert.NotEmpty(docs.Record.HandSignImage);
            }
        }
    }

    [Fact]
    public void LineDiscountSentAsTheDiscount()
    {
        using (QuavadexBackOffice bo = new QuavadexBackOffice())
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            QuavadexSyncTests.Import(main, "Artigos");
            QuavadexSyncTests.Import(main, "Terceiros");
            // SetPickWithRegEnc(true) is set through the flags callback; the discount is written
            // straight to the saved line record before sending, and the server's DocFch XML must
            // carry 10 in Desc.Lin0.
            CtrlSCutBarDocumentos bar = DocType(main, "C003", false, t => t.SetPickWithRegEnc(true));
            ui.Dialogs[typeof(Form_DocList)] = f => { Ui.Press(f, 0); f.Close(); };
            Header(ui, ai => { });
            ui.Dialogs[typeof(Form_Doc)] = f => { Line(Ui.Find<CtrlLancamento>(f), "A001", "2"); f.Close(); };
            Ui.Tap(bar, "C003");
            using (LanRecSet lans = new LanRecSet(main.DB, "IX_AI_Doc"))
            {
                Assert.True(lans.First(), string.Join(" | ", ui.Messages));
                lans.Record.Descnt = 10;
                Assert.True(lans.Update(), lans.GetLastError());
            }
            Send(main, "C003");

            string sent = bo.Text("DocFch");
            Assert.Contains("<Desc.Lin0>10</Desc.Lin0>", sent);
        }
    }
}
