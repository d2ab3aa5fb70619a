extern alias QUAVADEX013;
extern alias RALTAREL012;
using System;
using System.Linq;
using System.Windows.Forms;
using Resco.Controls.SmartGrid;
using Xunit;
using PDARegistry = QUAVADEX013::RALTAREL.Util.PDARegistry;
using QUAVADEX013::QUAVADEX.Forms;
using QUAVADEX013::QUAVADEX.Ctrl;
using RALTAREL012::RALTAREL.BD;
using RALTAREL012::RALTAREL.BD.TBL;
using RALTAREL012::RALTAREL.Docum;

/// <summary>The Documents tab: list per type, new document, lines, sending.</summary>
[Collection("QUAVADEX")]
public class QuavadexDocumentTests
{
    /// <summary>A document type of the given series (e.g. S001), then the Documents tab reloaded.</summary>
    internal static CtrlSCutBarDocumentos DocType(Form_Main main, string serie)
    {
        using (CTipoDoc tp = new CTipoDoc(main.DB))
        {
            tp.Record = tp.CreateRecord();
            tp.Record.TpDoc = Docum.Code(serie);
            tp.Record.Design = "Documento " + serie;
            Assert.True(tp.Insert(), tp.GetLastError());
        }
        CtrlSCutBarDocumentos bar = main.Tabs.TabPages.Cast<TabPage>().Single(p => p.Text == "Documentos").Controls.OfType<CtrlSCutBarDocumentos>().Single();
        bar.Init(main.DB, main.User);
        return bar;
    }

    /// <summary>A line typed in the lines grid of Form_Doc: article code, quantity, then the end cell that saves it.</summary>
    internal static void Line(CtrlLancamento lan, string code, string qty)
    {
        CtrlSmartGrid g = lan.m_CtrlSmartGrid;
        int cod = Ui.Field<Column>(lan, "m_colCodArt").Index, qtd = Ui.Field<Column>(lan, "m_colQtd").Index, end = Ui.Field<Column>(lan, "m_colEnd").Index;
        int r = g.Rows.Count - 1;
        g.ActivateCell(r, cod);
        g.EditingTextBox.Text = code;
        g.ActivateCell(r, qtd);
        g.EditingTextBox.Text = qty;
        g.ActivateCell(r, end);
    }

    [Fact]
    public void DocumentCreatedWithTwoLinesAndSentReachesBackOffice()
    {
        using (BackOfficeServer bo = new BackOfficeServer())
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            QuavadexSyncTests.TapSync("Artigos");
            CtrlSCutBarDocumentos bar = DocType(main, "S001");
            ui.Dialogs[typeof(Form_DocList)] = f =>
            {
                Ui.Press(f, 0);     // novo documento
                Ui.Press(f, 2);     // enviar todos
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

            Assert.Equal(2, QuavadexSyncTests.Count("TBL_DocLan"));
            string sent = bo.Data("PickList");
            Assert.Contains("<Picking Doc=\"S001\"", sent);
            Assert.Contains("<SKU ID=\"1\" Qty=\"2.000\"", sent);
            Assert.Contains("<SKU ID=\"2\" Qty=\"3.000\"", sent);
        }
    }
}
