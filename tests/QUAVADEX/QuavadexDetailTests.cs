/*
 * Drives the QUAVADEX forms through the Ui helper. Each test registers handlers in ui.Dialogs
 * keyed by form type, taps a shortcut bar or menu on the main form, then checks the messages
 * collected in ui.Messages and the rows read through Scalar or the table classes. Handlers act on
 * each form as it is shown, so their order and the counters inside them follow the order in which
 * screens open, and a handler may register others partway through. Private grid events and menu
 * popups are raised through reflection. The QUAVADEX collection keeps these tests from running in
 * parallel.
 */
extern alias QUAVADEX013;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Resco.Controls.AdvancedList;
using Column = Resco.Controls.SmartGrid.Column;
using Xunit;
using QUAVADEX013::QUAVADEX.Forms;
using QUAVADEX013::QUAVADEX.Ctrl;
using RALTAREL.BD;
using RALTAREL.BD.TBL;
using RALTAREL.Docum;

namespace QuavadexTests;

/// <summary>Detail screens: lines (groups, detail, regularizations, check mode), articles, third parties, document types, users.</summary>
[Collection("QUAVADEX")]
public class QuavadexDetailTests
{
    /// <summary>A tap on a row button of a table list (the row made active first).</summary>
    static void ListButton(Form f, int row, string cell)
    {
        // The row is made active before the event fires, so handlers that read the active row see
        // the same row as the event arguments.
        CtrlAdvListTableData ctrl = Ui.Find<CtrlAdvListTableData>(f);
        AdvancedList l = Ui.Find<AdvancedList>(ctrl);
        l.ActiveRowIndex = row;
        // The list's ButtonClick event is read from its non-public backing field and invoked
        // directly with the data row, the named cell taken from the control, and column 0.
        var h = (ButtonEventHandler)typeof(AdvancedList).GetField("ButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(l);
        h(l, new CellEventArgs(l.DataRows[row], Ui.Field<Cell>(ctrl, cell), row, 0));
    }

    /// <summary>A menu item of a form chosen after its menu's popup (which enables the items).</summary>
    static void Menu(Form f, string menu, string item)
    {
        // ContextMenu's non-public OnPopup runs first because the form enables its menu items
        // during the popup; the item must be enabled before PerformClick.
        typeof(Menu).Assembly.GetType("System.Windows.Forms.ContextMenu").GetMethod("OnPopup", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(Ui.Field<ContextMenu>(f, menu), new object[] { EventArgs.Empty });
        MenuItem mi = Ui.Field<MenuItem>(f, item);
        Assert.True(mi.Enabled, item);
        mi.PerformClick();
    }

    static double Scalar(string sql)
    {
        // A separate connection on the registry path reads the stored data, and the result is
        // converted to double so counts and quantities compare the same way.
        using (DBObj db = new DBObj(QUAVADEX013::RALTAREL.Util.PDARegistry.DBPathFull))
        {
            db.OpenConnection();
            return Convert.ToDouble(db.ExecScalar<object>(sql));
        }
    }

    [Fact]
    public void ArticleDetailEditedSubListsShownAndLineEnteredByLot()
    {
        using (QuavadexBackOffice bo = new QuavadexBackOffice())
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            QuavadexSyncTests.Import(main, "Artigos");
            // n counts list screens in the order they open: 0 is the article list, 1 the logistic
            // units list opened from it, 2 the article list again and 3 the lots list. unl and agr
            // stay at -1 if their screen never opens.
            int n = 0, unl = -1, agr = -1;
            ui.Dialogs[typeof(Form_ListTableData)] = f =>
            {
                switch (n++)
                {
                    case 0:     // artigos: detalhe de A001, unidades logísticas
                        Ui.Find<AdvancedList>(f).ActiveRowIndex = 0;
                        // The detail of row 0 opens Form_ArtigoDetail, whose handler renames the
                        // article and saves with button 0; only then does the logistic units
                        // button open list 1.
                        Ui.Field<MenuItem>(f, "m_CMnuArtDetail").PerformClick();
                        ListButton(f, 0, "m_BtnUnLArt_S");
                        f.Close();
                        break;
                    case 2:     // artigos: lotes de A001
                        ListButton(f, 0, "m_BtnFlagArt_S");
                        f.Close();
                        break;
                    case 1: unl = Ui.Find<AdvancedList>(f).DataRows.Count; f.Close(); break;
                    case 3: agr = Ui.Find<AdvancedList>(f).DataRows.Count; f.Close(); break;
                }
            };
            ui.Dialogs[typeof(Form_ArtigoDetail)] = f =>
            {
                Ui.Type(f, "m_Design", "Água com gás");
                Ui.Press(f, 0);
                f.Close();
            };
            // This first tap runs cases 0 and 1; the second tap below runs cases 2 and 3.
            Ui.Tap(QuavadexListTests.Bar(main, "Artigos"), "Art");
            Assert.Contains("O artigo foi atualizado.", ui.Messages);
            Assert.Equal(1, unl);
            // The article is switched to lot control directly in its table, so the S005 line below
            // asks for lots.
            using (CArtigo art = new CArtigo(main.DB, "IX_CodArt"))
            {
                Assert.True(art.Get("A001"));
                Assert.Equal("Água com gás", art.Record.Design);
                art.Record.SetCtrlLotes(true);      // controlo por lote, como vem do BELSAVIA
                art.Record.SetLoteMainCtrl(true);
                Assert.True(art.Update(), art.GetLastError());
            }

            CtrlSCutBarDocumentos bar = QuavadexDocumentTests.DocType(main, "S005");
            ui.Dialogs[typeof(Form_DocList)] = f => { Ui.Press(f, 0); f.Close(); };
            ui.Dialogs[typeof(Form_DocAgr)] = f =>
            {
                // The lot screen writes L1 with quantity 3 in the grid's last row, and moving to
                // c_EndLine ends that row's entry.
                CtrlLancamentoAgr ctrl = Ui.Find<CtrlLancamentoAgr>(f);
                var g = ctrl.m_CtrlSmartGrid;
                int r = g.Rows.Count - 1;
                g.ActivateCell(r, Ui.Field<Column>(ctrl, "c_Lote").Index);
                g.EditingTextBox.Text = "L1";
                g.ActivateCell(r, Ui.Field<Column>(ctrl, "c_Qtd").Index);
                g.EditingTextBox.Text = "3";
                g.ActivateCell(r, Ui.Field<Column>(ctrl, "c_EndLine").Index);
                f.Close();
            };
            // The line is given A001 with no quantity, so its quantity comes from the lots
            // entered.
            ui.Dialogs[typeof(Form_Doc)] = f => { QuavadexDocumentTests.Line(Ui.Find<CtrlLancamento>(f), "A001", null); f.Close(); };
            Ui.Tap(bar, "S005");

            // The line, its lot row and one stock row for lot L1 are expected, each with quantity
            // 3.
            Assert.Equal(3, Scalar("SELECT Qtd FROM TBL_DocLan"));
            Assert.Equal(3, Scalar("SELECT Qtd FROM TBL_DocLanAgr"));
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM TBL_StkAgr WHERE Lote = 'L1'"));
            // This tap reaches cases 2 and 3, where the lots list of A001 shows the single lot.
            Ui.Tap(QuavadexListTests.Bar(main, "Artigos"), "Art");
            Assert.Equal(1, agr);

            // the line's lots shown outside entry, with no entry row: the one lot is listed and read
            using (CTipoDoc tp = new CTipoDoc(main.DB))
            {
                Assert.True(tp.Get(Docum.Code("S005")));
                using (CDocumento doc = new CDocumento(tp.Record, main.DB))
                {
                    Assert.True(doc.Read());
                    CLancamento lan = doc.GetHndCLancamento();
                    Assert.True(lan.Read());
                    LanAgrRec lot = null;
                    ui.Dialogs[typeof(Form_DocAgr)] = f =>
                    {
                        CtrlLancamentoAgr ctrl = Ui.Find<CtrlLancamentoAgr>(f);
                        ctrl.m_CtrlSmartGrid.ActivateCell(0, Ui.Field<Column>(ctrl, "c_Lote").Index);
                        lot = ctrl.GetSelectedRow();
                        f.Close();
                    };
                    // Ctx.View opens the lot screen for viewing only; the grid has no entry row,
                    // so row 0 is the stored lot.
                    using (Form_DocAgr f = new Form_DocAgr(main.DB, doc, lan.GetHndCArtigo().Record, RALTAREL.Util.Ctx.View))
                        f.ShowDialog();
                    Assert.Single(lan.m_ArrayLanAgrRec);
                    Assert.Equal(3, lot.Qtd);
                }
            }
        }
    }

    [Fact]
    public void LineDetailEditedThenRegularizationForcedAndAnnulled()
    {
        using (QuavadexBackOffice bo = new QuavadexBackOffice())
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            QuavadexSyncTests.Import(main, "Artigos");
            QuavadexSyncTests.Import(main, "MotivoReg");
            // S006 is given SetGerarLanIrregulares(true) through DocType before its bar is used.
            CtrlSCutBarDocumentos bar = QuavadexDocumentTests.DocType(main, "S006", false, t => t.SetGerarLanIrregulares(true));
            double forced = -1, annulled = -1;
            ui.Dialogs[typeof(Form_DocList)] = f => { Ui.Press(f, 0); f.Close(); };
            // The line detail handler writes Obs and saves with button 0 without closing; the list
            // handler picks the first regularization reason.
            ui.Dialogs[typeof(Form_LancDetail)] = f => { Ui.Type(f, "m_Obs", "nota"); Ui.Press(f, 0); };
            ui.Dialogs[typeof(Form_ListTableData)] = f => ListButton(f, 0, "m_BtnPickMRegF");
            ui.Dialogs[typeof(Form_Doc)] = f =>
            {
                CtrlLancamento lan = Ui.Find<CtrlLancamento>(f);
                QuavadexDocumentTests.Line(lan, "A001", "2");
                lan.m_CtrlSmartGrid.ActivateCell(0, Ui.Field<Column>(lan, "m_colCodArt").Index);
                // Opening the detail and forcing the regularization stores a reason in MotReg.
                // Choosing the same item again sets it back to 0, and MotReg is read after each
                // call.
                Menu(f, "m_CMnuLan", "m_cmnuL_Detail");
                Menu(f, "m_CMnuLan", "m_cmnuL_ForcRegLan");
                forced = Scalar("SELECT MotReg FROM TBL_DocLan");
                Menu(f, "m_CMnuLan", "m_cmnuL_ForcRegLan");
                annulled = Scalar("SELECT MotReg FROM TBL_DocLan");
                f.Close();
            };
            Ui.Tap(bar, "S006");

            Assert.Contains("O lançamento foi atualizado.", ui.Messages);
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM TBL_DocLan WHERE Obs = 'nota'"));
            Assert.True(forced > 0, string.Join(" | ", ui.Messages));
            Assert.Equal(0, annulled);

            // the document opened only to view (no entry row): its line's information shown
            string obs = null;
            // On the second pass the detail handler only reads the line's Obs.
            ui.Dialogs[typeof(Form_LancDetail)] = f => { obs = ((Form_LancDetail)f).Lanrec.Obs; f.Close(); };
            ui.Dialogs[typeof(Form_Doc)] = f =>
            {
                CtrlLancamento lan = Ui.Find<CtrlLancamento>(f);
                lan.m_CtrlSmartGrid.ActivateCell(0, Ui.Field<Column>(lan, "m_colCodArt").Index);
                Menu(f, "m_CMnuLan", "m_cmnuL_Info");
                f.Close();
            };
            using (CTipoDoc tp = new CTipoDoc(main.DB))
            {
                Assert.True(tp.Get(Docum.Code("S006")));
                using (CDocumento doc = new CDocumento(tp.Record, main.DB))
                {
                    Assert.True(doc.Read());
                    // Form_Doc opened with Ctx.View, where the Info item shows the stored line.
                    using (Form_Doc f = new Form_Doc(main.DB, tp.Record, doc, RALTAREL.Util.Ctx.View))
                        f.ShowDialog();
                }
            }
            Assert.Equal("nota", obs);
        }
    }

    /// <summary>A tap on a column header of a control's grid.</summary>
    static void HeaderTap(Control ctrl, string column)
    {
        var g = Ui.Find<Resco.Controls.SmartGrid.SmartGrid>(ctrl);
        var h = (Resco.Controls.SmartGrid.CellClickHandler)typeof(Resco.Controls.SmartGrid.SmartGrid).GetField("HeaderClick", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(g);
        // A Cell with row -1 points at the column header, and the grid's HeaderClick handler is
        // invoked from its private field.
        h(g, new Resco.Controls.SmartGrid.CellEventArgs(new Resco.Controls.SmartGrid.Cell(g, -1, Ui.Field<Column>(ctrl, column).Index)));
    }

    /// <summary>
    /// Runs once choosing the order by tapping the selection column header, and once through the
    /// third-party option.
    /// </summary>
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void CheckModeThenPendingLinesForcedOnTheRegularizationScreen(bool byThirdParty)
    {
        using (QuavadexBackOffice bo = new QuavadexBackOffice())
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            QuavadexSyncTests.Import(main, "Artigos");
            QuavadexSyncTests.Import(main, "Terceiros");
            QuavadexSyncTests.Import(main, "MotivoReg");
            // C003 creates an order with two lines, 5 of A001 and 3 of A002, and both are expected
            // to be pending.
            CtrlSCutBarDocumentos bar = QuavadexDocumentTests.DocType(main, "C003");
            ui.Dialogs[typeof(Form_DocList)] = f => { Ui.Press(f, 0); f.Close(); };
            QuavadexDocumentTests.Header(ui, ai => { });
            ui.Dialogs[typeof(Form_Doc)] = f =>
            {
                QuavadexDocumentTests.Line(Ui.Find<CtrlLancamento>(f), "A001", "5");
                QuavadexDocumentTests.Line(Ui.Find<CtrlLancamento>(f), "A002", "3");
                f.Close();
            };
            Ui.Tap(bar, "C003");
            Assert.Equal(2, Scalar("SELECT COUNT(*) FROM TBL_DocLan WHERE Pendente = 1"));

            // S007 is given SetPickWithRegEnc(true), so opening it leads to the check mode screen.
            bar = QuavadexDocumentTests.DocType(main, "S007", false, t => t.SetPickWithRegEnc(true));
            Action<Form> doc = f => { QuavadexDocumentTests.Line(Ui.Find<CtrlLancamento>(f), "A001", "2"); f.Close(); };
            ui.Dialogs.Remove(typeof(Form_Doc));    // Form_Doc is shown while its Load waits on the check mode screen
            QuavadexDocumentTests.Header(ui, ai => { });     // o terceiro da encomenda
            ui.Dialogs[typeof(Form_ModoConferencia)] = f =>
            {
                if (byThirdParty)
                    Ui.Field<MenuItem>(f, "m_cmnuOpc_Terc").PerformClick();
                else
                    HeaderTap(Ui.Find<CtrlGridDocEnc>(f), "m_colSelected");     // a encomenda C003
                // Button 2 confirms. The Form_Doc and list handlers are registered only at this
                // point, so they apply to screens that open after check mode.
                Ui.Press(f, 2);
                ui.Dialogs[typeof(Form_Doc)] = doc;
                ui.Dialogs[typeof(Form_ListTableData)] = l => ListButton(l, 0, "m_BtnPickMRegF");
            };
            // On the regularization screen, tapping the Pendente header marks the pending lines,
            // and button 0 forces them.
            ui.Dialogs[typeof(Form_Regularizacao)] = f => { HeaderTap(Ui.Find<CtrlRegularizacaoLanc>(f), "m_colPendente"); Ui.Press(f, 0); };
            Ui.Tap(bar, "S007");

            Assert.Contains("Os lançamentos foram regularizados com sucesso.", ui.Messages);
            // No line is expected to stay pending, and the picked line is stored with quantity 2
            // and a TransfDe link.
            Assert.Equal(0, Scalar("SELECT COUNT(*) FROM TBL_DocLan WHERE Pendente = 1"));
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM TBL_DocLan WHERE TransfDe > 0 AND Qtd = 2"));
        }
    }

    [Fact]
    public void ThirdPartyCreatedThenUpdated()
    {
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            int rows = -1;
            // Creating from the list menu adds the new third party, so the list then holds one
            // row.
            ui.Dialogs[typeof(Form_ListTableData)] = f =>
            {
                Ui.Field<MenuItem>(f, "m_CMnuTercCreate").PerformClick();
                rows = Ui.Find<AdvancedList>(f).DataRows.Count;
                f.Close();
            };
            ui.Dialogs[typeof(Form_TerceiroDetail)] = f =>
            {
                Ui.Type(f, "m_iName", "Cliente novo");
                Ui.Type(f, "m_iNIF", "501234567");
                // The first button 0 creates the third party. The second, after Localid is typed,
                // updates the same record, which produces both messages.
                Ui.Press(f, 0);
                Ui.Type(f, "m_iLocal", "Porto");
                Ui.Press(f, 0);
                f.Close();
            };
            Ui.Tap(QuavadexListTests.Bar(main, "Terceiros"), "Terc");
            Assert.Contains("O Terceiro foi criado.", ui.Messages);
            Assert.Contains("O Terceiro foi atualizado.", ui.Messages);
            Assert.Equal(1, rows);
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM TBL_Terc WHERE Nome = 'Cliente novo' AND Localid = 'Porto'"));
        }
    }

    /// <summary>A new article (unknown code on a line of S004) opened in its detail screen.</summary>
    static void NewArticle(Ui ui, Form_Main main, Action<Form> detail)
    {
        // Z999 is not among the articles, so entering it on an S004 line opens Form_ArtigoDetail
        // for a new article.
        CtrlSCutBarDocumentos bar = QuavadexDocumentTests.DocType(main, "S004");
        ui.Dialogs[typeof(Form_DocList)] = f => { Ui.Press(f, 0); f.Close(); };
        ui.Dialogs[typeof(Form_ArtigoDetail)] = f => { detail(f); f.Close(); };
        ui.Dialogs[typeof(Form_Doc)] = f => { QuavadexDocumentTests.Line(Ui.Find<CtrlLancamento>(f), "Z999", "4"); f.Close(); };
        Ui.Tap(bar, "S004");
    }

    [Fact]
    public void NewArticleTrackingBoxesEditable()
    {
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            bool enabled = false;
            // The lot control check box must be enabled on a new article.
            NewArticle(ui, main, f => enabled = Ui.Field<Resco.Controls.DetailView.ItemCheckBox>(Ui.Find<CtrlDvArtigo>(f), "m_LoteCtrl").Enabled);
            Assert.True(enabled);
        }
    }

    [Fact]
    public void NewArticleEditedAfterCreateSaved()
    {
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            NewArticle(ui, main, f =>
            {
                Ui.Type(f, "m_Design", "Artigo novo");
                Ui.Type(f, "m_TxIVA", 23);
                // The article is saved twice in the same screen; the second save must update the
                // article just created, so the stored design is the corrected one.
                Ui.Press(f, 0);
                Ui.Type(f, "m_Design", "Artigo corrigido");
                Ui.Press(f, 0);
            });
            Assert.Contains("O artigo foi atualizado.", ui.Messages);
            using (CArtigo art = new CArtigo(main.DB, "IX_CodArt"))
            {
                Assert.True(art.Get("Z999"));
                Assert.Equal("Artigo corrigido", art.Record.Design);
            }
        }
    }

    [Fact]
    public void DocumentTypeCreatedAndEdited()
    {
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            // n separates the two detail openings. The first, from the New menu, types code V901
            // and a design; the second, from the edit button of row 0, changes only the design.
            int n = 0;
            ui.Dialogs[typeof(Form_ListTableData)] = f =>
            {
                Ui.Field<MenuItem>(f, "m_CMnuDocTipo_New").PerformClick();
                ListButton(f, 0, "m_Btn_EditDocTipo");
                f.Close();
            };
            ui.Dialogs[typeof(Form_DocTipoDetail)] = f =>
            {
                if (n++ == 0)
                {
                    Ui.Type(f, "m_iTpDoc", "V901");
                    Ui.Type(f, "m_iDesign", "Venda");
                }
                else
                    Ui.Type(f, "m_iDesign", "Venda a dinheiro");
                Ui.Press(f, 0);
                f.Close();
            };
            Ui.Tap(QuavadexListTests.Bar(main, "Tabelas"), "Documento");
            Assert.Contains("O documento foi criado.", ui.Messages);
            Assert.Contains("O documento foi atualizado.", ui.Messages);
            using (CTipoDoc tp = new CTipoDoc(main.DB))
            {
                Assert.True(tp.Get(Docum.Code("V901")));
                Assert.Equal("Venda a dinheiro", tp.Record.Design);
            }
        }
    }

    [Fact]
    public void UserNameChangedAndDetailSaved()
    {
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            int n = 0;
            // The user screen's first button opens Form_EditUser to change the name, giving the
            // password. The second opens it for the details, which are saved unchanged.
            ui.Dialogs[typeof(Form_User)] = f =>
            {
                Ui.Click(f, "m_dvUseriBtnChangeUserName");
                Ui.Click(f, "m_dvUseriBtnUserDetail");
                f.Close();
            };
            ui.Dialogs[typeof(Form_EditUser)] = f =>
            {
                if (n++ == 0)
                {
                    Ui.Type(f, "m_dvinewname", "Chefe");
                    Ui.Type(f, "m_dvipwd", "admin");
                }
                Ui.Press(f, 0);
            };
            Ui.Tap(QuavadexUtilsTests.Utils(main), "User");
            Assert.Contains("O nome do utilizador foi alterado.", ui.Messages);
            Assert.Contains("Os dados foram atualizados.", ui.Messages);
            // Logging in with the new name and the password checks that the rename was stored.
            using (CUsers users = new CUsers(main.DB))
                Assert.True(users.Login("Chefe", "admin"));
        }
    }
}
